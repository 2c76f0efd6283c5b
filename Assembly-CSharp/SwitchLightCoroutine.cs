/*
 * Shows one of two signal states on the "BoxTrainUp" mesh by recolouring its materials, then
 * reports back to the LightTrainUp component on "lightTrainUp". Start sets material 0 white and
 * material 2 near-black. SwitchLightToGF and SwitchLightToRF each start a coroutine that writes
 * one of the two pairings, waits 0.25 s, then sets touchSemaforListener to true. DisableCollider
 * and EnableCollider toggle the collider on "sensorTrainUp".
 */
using UnityEngine;
using System.Collections;

public class SwitchLightCoroutine : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
        // Materials 1 and 3 are coloured only here. Every object is found by name on each call, so
        // a missing object or "Mesh" child throws NullReferenceException.
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[2].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[1].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[3].color = new Color(30.0f / 255.0f, 30.0f / 255.0f, 30.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[0].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
	}
	
	public void DisableCollider()
	{
        GameObject.Find("sensorTrainUp").collider.enabled = false;
	}
	
	public void EnableCollider()
	{
		GameObject.Find ("sensorTrainUp").collider.enabled = true;
	}
	
	public void SwitchLightToGF(bool state)
	{
		StartCoroutine (SwitchLightToG(state));
	}
	
	private IEnumerator SwitchLightToG(bool state)
	{
        // Material 2 goes white and material 0 near-black, the reverse of the Start state.
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[0].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);
		// The flag is set only after this wait. Two quick calls run two coroutines side by side,
		// and the later colour write wins.
		yield return new WaitForSeconds(0.25f); 
        GameObject.Find("lightTrainUp").GetComponent<LightTrainUp>().touchSemaforListener = true;
	}
	
	public void SwitchLightToRF(bool state)
	{
		StartCoroutine (SwitchLightToR(state));
	}
	
	private IEnumerator SwitchLightToR(bool state)
	{
        // Restores the Start pairing of white material 0 and near-black material 2.
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[2].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[0].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		yield return new WaitForSeconds(0.25f); 
        GameObject.Find("lightTrainUp").GetComponent<LightTrainUp>().touchSemaforListener = true;
	}
}
