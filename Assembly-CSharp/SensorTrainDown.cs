/*
 * When a collider tagged TrainDown enters this trigger, the Train2 on GlobalVariables' TrainDownGO
 * is told to start slowing.
 */
using UnityEngine;

public class SensorTrainDown : MonoBehaviour {

	GlobalVariables GV;
	
	void Awake()
	{
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	
	void OnTriggerEnter (Collider col) {
		
		if(col.tag=="TrainDown")
		{
			Train2 T_Down = GV.TrainDownGO.GetComponent(typeof(Train2)) as Train2;
			T_Down.StartSlowing();
		}
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
