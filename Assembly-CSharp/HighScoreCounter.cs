/*
 * Watches the running score, the sum of AmountCars and AmountTrams, and celebrates once per game
 * when it passes the best stored under "HScore1". The seted flag gates Update.
 * ResetHScoreSystemAfterStart clears it and rereads the best, Update sets it when the celebration
 * starts, and SaveHScoreAfterGameOver sets it after storing a larger score and hiding the effects.
 */
using UnityEngine;
using System.Collections;

public class HighScoreCounter : MonoBehaviour {
	
	int currentHScore;
	bool seted;
	private GlobalVariables GV;
	public GameObject HSScreen;
	public GameObject Fireworks;
	int actualScore;
	
	void Start () {
		
		currentHScore = PlayerPrefs.GetInt("HScore1");
		Debug.Log("currentHScore "+currentHScore);
		 GV = GameObject.Find("GlobalVariables").GetComponent <GlobalVariables>();
		
	}
	
	public void SaveHScoreAfterGameOver () {
		
		actualScore = GV.AmountCars + GV.AmountTrams;
		Debug.Log ("SaveHScoreAfterGameOver");
		
		if(actualScore > PlayerPrefs.GetInt("HScore1")){
			PlayerPrefs.SetInt("HScore1", actualScore);
		}
		
		StopCoroutine ("HideHScoreScreen");
		StopCoroutine ("FlashHighScore");
		// Both coroutines are stopped first, so a running celebration can't turn the screen or
		// fireworks back on after they are hidden.
		Fireworks.particleEmitter.emit = false;
		Fireworks.SetActive (false);
		HSScreen.SetActive (false);
		currentHScore = actualScore;
		seted = true;
		
	}
	
	public void ResetHScoreSystemAfterStart () {
		Debug.Log("ResetHScoreSystemAfterStart");
		actualScore = 0;
		StopCoroutine ("HideHScoreScreen");
		StopCoroutine ("FlashHighScore");
		Fireworks.particleEmitter.emit = false;
		Fireworks.SetActive (false);
		HSScreen.SetActive (false);
		currentHScore = PlayerPrefs.GetInt("HScore1");
		Debug.Log("ResetHScoreSystemAfterStart "+currentHScore);
		
		seted = false;
		
	}
	
	IEnumerator HideHScoreScreen () {
		
		yield return new WaitForSeconds(5.0f);
		HSScreen.SetActive (false);
		
	}
	
	IEnumerator FlashHighScore () {
		
		HSScreen.SetActive (true);
		Fireworks.SetActive (true);
		Fireworks.particleEmitter.emit = true;
		
		// Six 1 s blinks follow; emission then stops and the fireworks stay active one more
		// second, 7 s in all.
		for(int i = 0; i < 6; i++){
			
			yield return new WaitForSeconds(0.5f);
			HSScreen.SetActive (false);
			yield return new WaitForSeconds(0.5f);
			HSScreen.SetActive (true);
			
		}
		
		Fireworks.particleEmitter.emit = false;
		HSScreen.SetActive (false);
		yield return new WaitForSeconds(1.0f);
		Fireworks.SetActive (false);
		
	}
	
	void Update () {
		
		
		if(!seted){
			
			actualScore = GV.AmountCars + GV.AmountTrams;
			
			// A stored best of 0 never triggers the celebration, so a first game gets none; with a
			// best of 40, reaching 41 triggers it once.
			if( actualScore > currentHScore && currentHScore != 0 ){
				
				Debug.Log("new HS " + actualScore + " " + currentHScore);
				seted = true;
				
				StartCoroutine ("FlashHighScore");
          
				// The sound plays unless TrSoundOff is nonzero, and its instance is destroyed
				// after 5 s.
				if(PlayerPrefs.GetInt ("TrSoundOff") == 0){
					GameObject aSFX = Instantiate(Resources.Load("HScoreSfx")) as GameObject;
					Destroy(aSFX, 5.0f);
				}
									

			}
			
		}
		
	}
}
