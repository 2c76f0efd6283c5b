/*
 * Switches this object's Rigidbody between physics-driven and kinematic; switching back to
 * kinematic is skipped while WaitRandomSeconds reports a tsunami.
 */
using UnityEngine;

public class DisableKinematic : MonoBehaviour {

	public void DisableKin () {
		
		rigidbody.isKinematic = false;
		
	}
	
	public void EnableKin () {
		
		if(WaitRandomSeconds.instance.tsunami == false){
		rigidbody.isKinematic = true;
		}
		
	}
	
	
}
