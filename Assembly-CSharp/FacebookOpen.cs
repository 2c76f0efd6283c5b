/*
 * Grants a one-time 500-point bonus, refreshes the score display, then opens the game's Facebook
 * page.
 */
using UnityEngine;

public class FacebookOpen : MonoBehaviour {

	public void OpenFacebook () {
		
		// GetInt returns 0 for a missing key, so the first call pays the bonus and setting the
		// flag to 1 blocks later ones; for example, 1200 stored points become 1700.
		if(PlayerPrefs.GetInt("500FBPoints") == 0){
			int gatheredPoint = PlayerPrefs.GetInt("GatheredPoints");
			PlayerPrefs.SetInt("GatheredPoints", gatheredPoint + 500);
			PlayerPrefs.SetInt("500FBPoints", 1);
			if(GameObject.Find("LikeUs") != null)
				GameObject.Find("LikeUs").SetActive(true);
			// Shows the stored total, which already holds the 500.
			AudioListenerControll.instance.SetScoreFont(PlayerPrefs.GetInt("GatheredPoints"));
		}
		
		print ("click");
		Application.OpenURL ("http://www.facebook.com/TrafficVille");
		
	}

}
