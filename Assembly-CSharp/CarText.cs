using UnityEngine;

public class CarText : MonoBehaviour {
	private GlobalVariables GV;
	
	
	void Start () {

		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();

	}
	
	// Update is called once per frame
	void Update () {

		// Refreshes the shared passed-car total every frame.
		GetComponent<TextMeshRefresh>().RefreshText(GV.AmountCars.ToString());


	}
}
