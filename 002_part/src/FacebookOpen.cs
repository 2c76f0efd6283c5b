using UnityEngine;

public class FacebookOpen : MonoBehaviour {

	public void OpenFacebook () {
		
		// The 500-point reward is granted once per install. The flag stays set in PlayerPrefs
		// after the first visit.
		if(PlayerPrefs.GetInt("500FBPoints") == 0){
			int gatheredPoint = PlayerPrefs.GetInt("GatheredPoints");
			PlayerPrefs.SetInt("GatheredPoints", gatheredPoint + 500);
			PlayerPrefs.SetInt("500FBPoints", 1);
			GameObject.Find("LikeUs").SetActive(true);
			// The displayed score adds 500 to an already incremented total, so it shows 500 more
			// than the stored value.
			AudioListenerControll.instance.SetScoreFont(PlayerPrefs.GetInt("GatheredPoints") + 500);
		}
		
		print ("click");
		Application.OpenURL ("http://www.facebook.com/TrafficVille");
		
	}

}
