/*
 * A collider tagged VR2 or VR1 entering this trigger makes the vehicle at GlobalVariables'
 * VehRight2 or VehRight1 start slowing; any other tag does nothing.
 */
using UnityEngine;

public class SensorRight : MonoBehaviour {

	GlobalVariables GV;
	
	void Awake()
	{
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	
	void OnTriggerEnter (Collider col) {
		
		if(col.tag=="VR2")
		{
			GV.VehRight2.GetComponent<VehicleRight2>().StartSlowing();
		}else
		if(col.tag=="VR1")
		{
			GV.VehRight1.GetComponent<VehicleRight1>().StartSlowing();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
