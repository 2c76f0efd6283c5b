using UnityEngine;

public class RotateHeli : MonoBehaviour {
	
	Vector3 rot;
	// Use this for initialization
	void OnEnable () {
		
		// Applied every frame without deltaTime, so rotor speed depends on frame rate.
		rot = new Vector3(0,0,2000);
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate(rot);
	}
}
