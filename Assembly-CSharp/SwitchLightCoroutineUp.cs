/*
 * Switches the "BoxUp" mesh and the "Mesh 1" child of "traffic_lights_euUP" between two colour
 * states, then notifies the LightUp component on "lightUp". Start makes box material 0 and
 * traffic-light material 2 white, and box material 2 and traffic-light material 4 near-black.
 * SwitchLightToGF swaps both pairs and SwitchLightToRF restores them. Each coroutine waits 0.75 s
 * and then sets touchSemaforListener to true. DisableCollider and EnableCollider toggle
 * "sensorUp".
 */
using UnityEngine;
using System.Collections;

public class SwitchLightCoroutineUp : MonoBehaviour {
	// Use this for initialization
	private void Start () {
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[1].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		// Materials 1 and 3 of the box are coloured only here. Material 3 gets 30/255, a slightly
		// lighter grey than the 25/255 used for the others.
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[3].color=new Color(30.0f/255.0f , 30.0f/255.0f , 30.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f); 
        GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
	}

    public void DisableCollider()
    {
        GameObject.Find("sensorUp").collider.enabled = false;
    }

    public void EnableCollider()
    {

        GameObject.Find("sensorUp").collider.enabled = true;
    }

	/// <summary>
	/// Each call starts a new coroutine without stopping an earlier one, so quick repeats overlap
	/// and the last colour write decides what shows.
	/// </summary>
	public void SwitchLightToGF(bool state)
	{
		StartCoroutine (SwitchLightToG(state));
	}
	
	public void SwitchLightToRF(bool state)
	{
		StartCoroutine (SwitchLightToR(state));
	}
	
	private IEnumerator SwitchLightToG(bool state)
	{		
		// Box material 2 white and material 0 near-black, the opposite of Start.
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[0].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);     
		// Traffic-light material 4 follows box material 2 and material 2 follows box material 0,
		// so both meshes switch in the same frame.
		GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
        
        // The listener flag is raised only once this 0.75 s wait ends.
        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightUp").GetComponent<LightUp>().touchSemaforListener = true;
	}
	
	private IEnumerator SwitchLightToR(bool state)
	{
		// Reverses SwitchLightToG, restoring the Start colours on both meshes.
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxUp").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);     
		GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightUp").GetComponent<LightUp>().touchSemaforListener = true;
	}
	
	
}
