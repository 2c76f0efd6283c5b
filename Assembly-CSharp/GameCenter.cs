/*
 * Connects to the platform's social service. Start authenticates the local user and logs the
 * result, and ReportScore posts to the "HighScore" leaderboard. ShowLeaderBoard fills text meshes
 * named HS1, HS2 and so on from that board and moves MainButtons aside; CloseLeaderboards moves
 * them back.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour {
	
	void Start () {
		
		
		SocialAdaptor.Authenticate();
		
		Debug.Log("Is platform active?  " + Social.Active);
	
		// The callback runs when authentication finishes; in both outcomes it only logs.
		Social.localUser.Authenticate(
		(bool success) => {
            if(success){
                 
				Debug.Log("Authentication successful");
				string userInfo = "Username: " + Social.localUser.userName + 
                    "\nUser ID: " + Social.localUser.id + 
                    "\nIsUnderage: " + Social.localUser.underage;
				Debug.Log(userInfo);
				
            }
            else
			
                Debug.Log("Authentication failed");
        });
		
    }
	
			
	public void ReportScore (int score) {
		
		Social.ReportScore(score,"HighScore",(bool success) => {
		
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		
		});
		
	}

	public void ShowLeaderBoard () {
		
		string[] localScores = new string[0];

		// LoadScores returns through a callback, so the texts are filled there, once the scores have
		// arrived. At most the first ten scores are kept.
		Social.LoadScores ("HighScore", scores => {
			
			if (scores.Length > 0) {
				
           		Debug.Log("Got " + scores.Length + " scores");
				// For example, 14 scores give 10 entries and 3 scores give 3, filling HS1–HS3 with
				// "1 - " and so on, followed by the formatted value.
				if( scores.Length <= 10 ){
					localScores = new string[scores.Length];	
				}else{
					localScores = new string[10];	
				}
				for( int s = 0; s < localScores.Length; s++){
					
					localScores[s] = scores[s].formattedValue;
					Debug.Log(localScores[s]);		
					
				}

			}else{
				
				localScores = new string[0];	
				Debug.Log("No scores loaded");
				
			}
			
			for( int s = 0; s < localScores.Length; s++){
				GameObject.Find ("HS" + (s + 1).ToString ()).GetComponent<TextMesh> ().text = "" + (s + 1) + " - " + localScores[s] + "";
			}
			
		});

		// This runs right after the request is sent, not when the scores arrive, so the buttons
		// move before the texts are filled.
		GameObject.Find("MainButtons").transform.localPosition = new Vector3(100,0,0);
		
	}
	
	public void CloseLeaderboards () {
		GameObject.Find("MainButtons").transform.localPosition = new Vector3(0,0,0);
	}
}
