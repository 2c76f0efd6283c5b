/*
 * When a collider tagged TrainUp enters this trigger, the Train1 on GlobalVariables' TrainUpGo is
 * told to start slowing.
 */
using UnityEngine;

public class SensorTrainUp : MonoBehaviour {

	GlobalVariables GV;
	
	void Awake()
	{
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	
	void OnTriggerEnter (Collider col) {
		
		if(col.tag=="TrainUp")
		{
			Train1 T_Up = GV.TrainUpGo.GetComponent(typeof(Train1)) as Train1;
			T_Up.StartSlowing();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
