/*
 * When a collider tagged VD2 or VD1 enters this trigger, the matching script on GlobalVariables'
 * VehDown2 or VehDown1 is told to start slowing; other tags are ignored.
 */
using UnityEngine;

public class SensorDown : MonoBehaviour {
	
	GlobalVariables GV;
	
	void Awake()
	{
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	
	void OnTriggerEnter (Collider col) {
		
		if(col.tag=="VD2")
		{
			VehicleDown2 VD2Script = GV.VehDown2.GetComponent(typeof(VehicleDown2)) as VehicleDown2;
			VD2Script.StartSlowing();
		}else
		if(col.tag=="VD1")
		{
			VehicleDown1 VD1Script =GV.VehDown1.GetComponent(typeof(VehicleDown1)) as VehicleDown1;
			VD1Script.StartSlowing();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
