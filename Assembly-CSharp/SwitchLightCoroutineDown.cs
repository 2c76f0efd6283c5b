/*
 * Shows one of two signal states on the "BoxDown" mesh and on the "Mesh 1" child of
 * "traffic_lights_euDOWN", then notifies the LightDown component on "lightDown". Start makes box
 * material 0 and traffic-light material 2 white, and box material 2 and traffic-light material 4
 * near-black. SwitchLightToGF swaps both pairs and SwitchLightToRF restores them. Each coroutine
 * then waits 0.75 s before setting touchSemaforListener to true. DisableCollider and
 * EnableCollider toggle the collider on "sensorDown".
 */
using UnityEngine;
using System.Collections;

public class SwitchLightCoroutineDown : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
		GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[1].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		// Box materials 1 and 3 are coloured only here, and no switch touches them. Material 3
		// uses 30/255 instead of 25/255, a slightly lighter grey.
		GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[3].color=new Color(30.0f/255.0f , 30.0f/255.0f , 30.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);     
        GameObject.Find("traffic_lights_euDOWN").transform.FindChild("Mesh 1").renderer.materials[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		GameObject.Find("traffic_lights_euDOWN").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
	}
	
	
	public void DisableCollider()
	{
		GameObject.Find ("sensorDown").collider.enabled = false;
	}

	public void EnableCollider()
	{
        GameObject.Find ("sensorDown").collider.enabled = true;
	}
	
	public void SwitchLightToGF(bool state)
	{
		StartCoroutine (SwitchLightToG(state));
	}
	
	private IEnumerator SwitchLightToG(bool state)
	{		
		// Box material 2 goes white and material 0 near-black, the reverse of Start.
		GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[0].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);     
       	
		// Traffic-light material 4 is written together with box material 2, and traffic-light
		// material 2 with box material 0, so both meshes change state in the same frame.
		GameObject.Find("traffic_lights_euDOWN").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euDOWN").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
        
        // touchSemaforListener turns true only after this 0.75 s wait, three times the 0.25 s used
        // by the train boxes. Overlapping calls run in parallel, and the latest colour write wins.
        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightDown").GetComponent<LightDown>().touchSemaforListener = true;
	}
	
	public void SwitchLightToRF(bool state)
	{
		StartCoroutine (SwitchLightToR(state));
	}
	
	private IEnumerator SwitchLightToR(bool state)
	{
       	// Reverses all four writes of SwitchLightToG, back to the colours Start set. Any object
       	// looked up here that is missing throws NullReferenceException.
       	GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxDown").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);     
        GameObject.Find("traffic_lights_euDOWN").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euDOWN").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
        
        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightDown").GetComponent<LightDown>().touchSemaforListener = true;
	}
	
}
