/*
 * Holds shared settings, counters, traffic-light flags and per-lane vehicle references on one
 * scene object, which other scripts find by name and read or write directly. Apart from BoolFlip
 * it has no behaviour; Start and Update are empty.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {
	
	
	public float CarsIncreasePercentage = 2f;
	public float CarsIncreaseSecondsLoop = 20f;



	public float TrainsIncreasePercentage = 2f;
	public float TrainsIncreaseSecondsLoop = 20f;
	/// <summary>
	/// FTUp2.DestroyF adds one each time a car finishes its run.
	/// </summary>
	public int AmountCars = 0;
	public int AmountTrams = 0;
	public int MeteorsAmount = 0;

	public bool SemaforLeft = false;
	public bool SemaforDown = false;
	public bool SemaforRight = false;
	public bool SemaforTrainDown = false;
	public bool SemaforTrainUp = false;
	public bool SemaforUp = false;
	
	
	public int SpawnedDown1 = 0;
	public int SpawnedDown2 = 0;
	public int SpawnedLeft1 = 0;
	public int SpawnedLeft2 = 0;
	public int SpawnedRight1 = 0;
	public int SpawnedRight2 = 0;
	public int SpawnedUp1 = 0;
	public int SpawnedUp2 = 0;
	
	public GameObject SpawnManager;
	public GameObject TrainDownGO;
	public GameObject TrainUpGo;
	
	public bool tsunami = false;
	public int TsunamiAmount =0;
	

	public GameObject V1Da;
	public GameObject V1Db;
	public GameObject V1Df;
	public float v1speed;
	public GameObject V1UPa;


	public GameObject V1UPb;


	public GameObject V1UPf;
	
	public GameObject V2Da;
	public GameObject V2Db;
	public GameObject V2Df;
	/// <summary>
	/// Queue slots for the second upward lane: FTUp2 sends the car in V2UPa to the second spot and
	/// the one in V2UPb to the third; V2UPf holds the front car at the line.
	/// </summary>
	public GameObject V2UPa;


	public GameObject V2UPb;


	public GameObject V2UPf;
	/// <summary>
	/// Written by the first car that stops on red; queued cars behind it move off at this speed.
	/// </summary>
	public 	float v2speed;
	public bool VD1MoveFromRed=false;
	public float vd1speed;
	public bool VD2MoveFromRed=false;
	public float vd2speed;
	public GameObject VehDown1;
	public int VehDown1RedLightCount = 0;
	public GameObject VehDown2;
	public int VehDown2RedLightCount = 0;
	public GameObject VehLeft1;
	public int VehLeft1RedLightCount = 0;
	public GameObject VehLeft2;
	public int VehLeft2RedLightCount = 0;
	public GameObject VehRight1;
	public int VehRight1RedLightCount = 0;
	public GameObject VehRight2;
	public int VehRight2RedLightCount = 0;
	public GameObject VehUp1;
	public int VehUp1RedLightCount = 0;
	public GameObject VehUp2;
	
	/// <summary>
	/// FTUp2 adds one for each stop on red in first, second or third place.
	/// </summary>
	public int VehUp2RedLightCount = 0;
	

	public GameObject VL1a;
	public GameObject VL1b;
	public GameObject VL1f;
	public bool VL1MoveFromRed=false;
	public float vl1speed;
	public GameObject VL2a;
	public GameObject VL2b;
	public GameObject VL2f;
	public bool VL2MoveFromRed=false;
	public float vl2speed;
	public GameObject VR1a;
	public GameObject VR1b;
	public GameObject VR1f;
	public bool VR1MoveFromRed=false;
	public float vr1speed;
	public GameObject VR2a;
	public GameObject VR2b;
	public GameObject VR2f;
	public bool VR2MoveFromRed=false;
	public float vr2speed;
	public bool VU1MoveFromRed=false;
	/// <summary>
	/// FTUp2 reads this as the go signal for its lane; true lets stopped or queued cars move on.
	/// </summary>
	public bool VU2MoveFromRed=false;
	

	/// <summary>
	/// Returns the negation: true gives false and false gives true.
	/// </summary>
	public bool BoolFlip(bool toFlip){
		if(toFlip== true)return false;
		if(toFlip==false)return true;
		return true;
	}




	void Start () {
		
	}
	
	
	
	
	void Update () {
		
	}
}
