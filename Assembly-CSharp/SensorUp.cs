/*
 * A collider tagged VU2 or VU1 entering this trigger calls StartSlowing on VehUp2 or VehUp1 from
 * GlobalVariables. Awake caches GV, so an active object named GlobalVariables must exist by then.
 */
using UnityEngine;

public class SensorUp : MonoBehaviour {

	GlobalVariables GV;
	
	void Awake()
	{
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	
	void OnTriggerEnter (Collider col) {
		
		if(col.tag=="VU2")
		{
			VehicleUp2 VU2 = GV.VehUp2.GetComponent(typeof(VehicleUp2)) as VehicleUp2;
			VU2.StartSlowing();
		}else
		if(col.tag=="VU1")
		{
			VehicleUp1 VU1 = GV.VehUp1.GetComponent(typeof(VehicleUp1)) as VehicleUp1;
			VU1.StartSlowing();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
