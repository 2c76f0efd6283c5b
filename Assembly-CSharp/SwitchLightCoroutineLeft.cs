/*
 * Drives one of two signal states on the "BoxLeft" mesh and on the "Mesh 1" child of
 * "traffic_lights_euLeft", then signals the LightLeft component on "lightLeft". Start lights box
 * material 0 and traffic-light material 2 white, with box material 2 and traffic-light material 4
 * near-black. SwitchLightToGF swaps both pairs and SwitchLightToRF puts them back. Each coroutine
 * waits 0.75 s and then sets touchSemaforListener to true. The collider methods toggle
 * "sensorLeft".
 */
using UnityEngine;
using System.Collections;

public class SwitchLightCoroutineLeft : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
		GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[1].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		// Materials 1 and 3 of the box get their colour only in Start. Material 3 is 30/255 grey,
		// slightly lighter than the 25/255 used elsewhere.
		GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[3].color=new Color(30.0f/255.0f , 30.0f/255.0f , 30.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f); 
        GameObject.Find("traffic_lights_euLeft").transform.FindChild("Mesh 1").renderer.materials[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		GameObject.Find("traffic_lights_euLeft").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
	}	
		
	public void DisableCollider()
	{
		GameObject.Find ("sensorLeft").collider.enabled = false;
	}

	public void EnableCollider()
	{
        GameObject.Find ("sensorLeft").collider.enabled = true;
	}
	
	public void SwitchLightToGF(bool state)
	{
		StartCoroutine (SwitchLightToG(state));
	}
	
	private IEnumerator SwitchLightToG(bool state)
	{		
		// Swaps the box pair: material 2 white and material 0 near-black.
		GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[0].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);     
		// The traffic-light pair mirrors the box pair, with its index 4 matching box index 2 and
		// its index 2 matching box index 0.
		GameObject.Find("traffic_lights_euLeft").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euLeft").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
        
        // The listener flag is raised only after 0.75 s. A second call during the wait starts
        // another coroutine, and the later colour writes win.
        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightLeft").GetComponent<LightLeft>().touchSemaforListener = true;
	}
	
	public void SwitchLightToRF(bool state)
	{
		StartCoroutine (SwitchLightToR(state));
	}
	
	private IEnumerator SwitchLightToR(bool state)
	{
        // Reverses the four writes of SwitchLightToG, restoring the Start colours on both meshes.
        GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxLeft").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);     
		GameObject.Find("traffic_lights_euLeft").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euLeft").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
        
        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightLeft").GetComponent<LightLeft>().touchSemaforListener = true;
	}
	
}
