/*
 * On Awake, disables and deactivates "Directional day" and enables the light on "Directional
 * night".
 */
using UnityEngine;

public class DayOrNight : MonoBehaviour {
	
	int h;
	
	void Awake () {
	
		h = System.DateTime.Now.Hour;
		
		GameObject.Find ("Directional day").light.enabled = false;
		GameObject.Find ("Directional day").SetActive (false);
		GameObject.Find ("Directional night").light.enabled = true;
		
		
	}
	
}
