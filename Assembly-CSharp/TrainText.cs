using UnityEngine;

public class TrainText : MonoBehaviour {
	private GlobalVariables GV;
	
	
	void Start () {

		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();

	}
	
	// Update is called once per frame
	void Update () {

		// Refreshes the shared passed-train total every frame.
		GetComponent<TextMeshRefresh>().RefreshText(GV.AmountTrams.ToString());


	}
}
