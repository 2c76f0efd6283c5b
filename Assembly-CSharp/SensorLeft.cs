/*
 * A trigger entry tagged VL2 or VL1 calls StartSlowing on the vehicle held in GlobalVariables as
 * VehLeft2 or VehLeft1; other tags are ignored.
 */
using UnityEngine;

public class SensorLeft : MonoBehaviour {
	
	GlobalVariables GV;
	
	void Awake()
	{
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	
	void OnTriggerEnter (Collider col) {
		
		if(col.tag=="VL2")
		{
			GV.VehLeft2.GetComponent<VehicleLeft2>().StartSlowing();
		}else
		if(col.tag=="VL1")
		{
			GV.VehLeft1.GetComponent<VehicleLeft1>().StartSlowing();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
