using UnityEngine;
using System.Collections;

/// <summary>
/// Sets one of two signal states on the "BoxRight" mesh and on the "Mesh 1" child of
/// "traffic_lights_euRight", then notifies the LightRight component on "lightRight". Start makes
/// box material 0 and traffic-light material 2 white, and box material 2 and traffic-light material
/// 4 near-black. SwitchLightToGF swaps both pairs, and SwitchLightToRF returns them to the Start
/// colours. Both coroutines wait 0.75 s before setting touchSemaforListener to true. The collider
/// methods switch "sensorRight".
/// </summary>
public class SwitchLightCoroutineRight : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
		GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[1].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		// Box materials 1 and 3 are set only at start. Material 3 takes 30/255 instead of 25/255,
		// a slightly lighter grey that no switch changes.
		GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[3].color=new Color(30.0f/255.0f , 30.0f/255.0f , 30.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f); 
        GameObject.Find("traffic_lights_euRight").transform.FindChild("Mesh 1").renderer.materials[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		GameObject.Find("traffic_lights_euRight").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
	}
	
    public void DisableCollider()
    {
        GameObject.Find("sensorRight").collider.enabled = false;
    }

    public void EnableCollider()
    {
        GameObject.Find("sensorRight").collider.enabled = true;
    }	

	/// <summary>
	/// Each switch method only starts its coroutine and returns at once, so the caller does not
	/// wait for the 0.75 s delay.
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
		// Box material 2 goes white and material 0 near-black; traffic-light index 4 then follows
		// box index 2, and index 2 follows box index 0.
		GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[0].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);     
		GameObject.Find("traffic_lights_euRight").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euRight").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);

        // The flag turns true 0.75 s after the colour change. Overlapping coroutines both set it,
        // and the last colour write wins.
        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightRight").GetComponent<LightRight>().touchSemaforListener = true;
	}
	
	private IEnumerator SwitchLightToR(bool state)
	{
        // Undoes the four writes of SwitchLightToG, back to the pairing that Start set.
        GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[2].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("BoxRight").transform.FindChild("Mesh").renderer.materials[0].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);     
		GameObject.Find("traffic_lights_euRight").transform.FindChild("Mesh 1").renderer.materials[2].color=new Color(255.0f/255.0f , 255.0f/255.0f , 255.0f/255.0f ,255.0f/255.0f);
		GameObject.Find("traffic_lights_euRight").transform.FindChild("Mesh 1").renderer.materials[4].color=new Color(25.0f/255.0f , 25.0f/255.0f , 25.0f/255.0f ,255.0f/255.0f);

        yield return new WaitForSeconds(0.75f);
        GameObject.Find("lightRight").GetComponent<LightRight>().touchSemaforListener = true;
	}
}
