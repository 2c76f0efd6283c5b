using UnityEngine;

public class gameoverFullScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Requires an active object named "ADSManager" carrying AdsMenager, else Start throws.
		GameObject.Find("ADSManager").GetComponent<AdsMenager>().RMShowFullScreenAd();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
