/*
 * Flashes the red and blue lights of an edge warning marker, alternating every half second, under
 * the control of StartFlashing and StopFlashing.
 */
using UnityEngine;
using System.Collections;

public class FireTruckEdgeLight : MonoBehaviour {
	
	Light RedL;
	Light BlueL;
	
	// Use this for initialization
	void Start () {
		
		RedL = transform.FindChild ("FireRedL").GetComponent(typeof(Light)) as Light;
		BlueL = transform.FindChild ("FireBlueL").GetComponent(typeof(Light)) as Light;
		
	}
	
	/// <summary>
	/// Stopping the loop alone could leave one light lit, so both lights are switched off
	/// afterwards.
	/// </summary>
	public void StopFlashing () {
		
		StopCoroutine ("FlashLights");
		BlueL.light.enabled = false;
		RedL.light.enabled = false;
		
	}
	
	public void StartFlashing () {
		StartCoroutine ("FlashLights");
	}
	
	IEnumerator FlashLights () {
		
		while(true){
		
		BlueL.light.enabled = false;
		RedL.light.enabled = true;
		yield return new WaitForSeconds(0.5f);
		RedL.light.enabled = false;
		BlueL.light.enabled = true;	
		yield return new WaitForSeconds(0.5f);
			
		}
		
	}
}
