/*
 * Recolours the "BoxTrainDown" mesh between two signal states and reports back to the
 * LightTrainDown component on "lightTrainDown". Start sets material 0 white and material 2
 * near-black. SwitchLightToGF and SwitchLightToRF start coroutines that write one of the two
 * pairings, wait 0.25 s, and then set touchSemaforListener to true. DisableCollider and
 * EnableCollider toggle the collider on "sensorTrainDown".
 */
using UnityEngine;
using System.Collections;

public class SwitchLightTrainDownCoroutine : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
        // Materials 1 and 3 are coloured only here. Each line looks the box up by name again, so a
        // missing object or "Mesh" child throws NullReferenceException.
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[2].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[1].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[3].color = new Color(30.0f / 255.0f, 30.0f / 255.0f, 30.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[0].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
	}
	
	public void DisableCollider()
	{
        GameObject.Find("sensorTrainDown").collider.enabled = false;
	}

	public void EnableCollider()
	{
        GameObject.Find("sensorTrainDown").collider.enabled = true;
	}
	
	public void SwitchLightToGF(bool state)
	{
		StartCoroutine (SwitchLightToG(state));
	}
	
	private IEnumerator SwitchLightToG(bool state)
	{
        // Material 2 goes white and material 0 near-black, the reverse of Start.
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[0].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);

		// touchSemaforListener is set only after this 0.25 s wait, which is shorter than the 0.75
		// s used by the road signal boxes.
		yield return new WaitForSeconds(0.25f); 
        GameObject.Find("lightTrainDown").GetComponent<LightTrainDown>().touchSemaforListener = true;
	}
	
	public void SwitchLightToRF(bool state)
	{
		StartCoroutine (SwitchLightToR(state));
	}
	
	private IEnumerator SwitchLightToR(bool state)
	{
        // Restores the Start pairing. Overlapping coroutines can interleave, and the last write
        // wins.
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[2].color = new Color(25.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 255.0f / 255.0f);
        GameObject.Find("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[0].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		yield return new WaitForSeconds(0.25f);  
        GameObject.Find("lightTrainDown").GetComponent<LightTrainDown>().touchSemaforListener = true;
	}
}
