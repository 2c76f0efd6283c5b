/*
 * Awake and Update have empty bodies, so attaching this component adds no behaviour.
 */
using UnityEngine;

public class LoadingBkg : MonoBehaviour {
	

	void Awake () {
		
	}
	
	void Update () {
		
		
		
	}
	
}
