/*
 * Schedules fire trucks that enter the scene along one of eight lanes. StartFireTruck starts a
 * loop that waits 100–160 seconds between rounds. After each wait, if WaitRandomSeconds reports no
 * game over, CreateFireVeh picks a lane at random and starts that lane's coroutine. Coroutines are
 * started by string name, so StopFireTruck and RestartFireTrucks can stop them with the same
 * string. Each lane coroutine hides and prepares its truck, waits, flashes a FireTruckEdgeLight as
 * a warning, frees the lane's tagged vehicles to react to physics, then places and shows the
 * truck; RestartFireTrucks also hides every truck, clears the lane flags and switches off all
 * eight edge lights.
 */
using UnityEngine;
using System.Collections;

public class CreateFireTruck : MonoBehaviour {
	
	
	/// <summary>
	/// Each flag is set true when its lane's truck is scheduled. RestartFireTrucks clears them all,
	/// and nothing in this class reads them.
	/// </summary>
	public bool FireTruckUp1;
	public bool FireTruckUp2;
	public bool FireTruckDown1;
	public bool FireTruckDown2;
	public bool FireTruckLeft1;
	public bool FireTruckLeft2;
	public bool FireTruckRight1;
	public bool FireTruckRight2;

	/// <summary>
	/// One truck per lane, driven by the coroutine of matching name (FTUp2GO by FTUp2, FTD1GO by
	/// FTD1, and so on). Each needs a Rigidbody and a child named "fire truck" that carries a
	/// FireTruck component.
	/// </summary>
	public GameObject FTUp2GO;
	public GameObject FTUp1GO;
	public GameObject FTD2GO;
	public GameObject FTD1GO;
	public GameObject FTL2GO;
	public GameObject FTL1GO;
	public GameObject FTR1GO;
	public GameObject FTR2GO;
	/// <summary>
	/// Stays null until Start has run.
	/// </summary>
	public static CreateFireTruck instance;
	

	// Use this for initialization
	void Start () {
		// Publishes this component through the static instance, so other scripts can call
		// StartFireTruck and the stop methods without a reference to this object.
		instance = GetComponent(typeof(CreateFireTruck)) as CreateFireTruck;
	}
		
	public void StartFireTruck () {
		
		// Starting by name is what lets StopCoroutine("CreateFireTruckCor") end this loop later.
		StartCoroutine ("CreateFireTruckCor");
		
	}
	IEnumerator CreateFireTruckCor() {
		
		// The loop has no exit of its own; it ends through StopCoroutine in StopFireTruck or
		// RestartFireTrucks, or when the object is deactivated.
		while(true){
			
			// Float Random.Range includes both ends, so each round waits 100–160 s. The chosen
			// lane adds its own 25–45 s, so the first truck appears 125–205 s after
			// StartFireTruck.
			float waittime = Random.Range(100f, 160f);
			yield return new WaitForSeconds (waittime);
						
			// The game-over check comes after the wait, so a round that ends during a game over is
			// skipped, but the loop keeps going.
			if(WaitRandomSeconds.instance.gameOverBool == false){
			
				CreateFireVeh();
			
			}
		
		}
		
	}
	void Update() {
		// Pressing F schedules the upper lane 1 truck at once, bypassing both the timer and the
		// game-over check.
		if(Input.GetKeyDown("f")){
			FireTruckUp1 = true;
			StartCoroutine ("FTUp1");
		}	
	}
	
	/// <summary>
	/// Halts the spawner and any lane sequence in progress, but leaves the trucks, the flags and
	/// the edge lights in whatever state they had reached.
	/// </summary>
	public void StopFireTruck () {
		
		StopCoroutine ("CreateFireTruckCor");
		StopCoroutine ("FTUp2");
		StopCoroutine ("FTUp1");
		StopCoroutine ("FTD2");
		StopCoroutine ("FTD1");
		StopCoroutine ("FTL2");
		StopCoroutine ("FTL1");
		StopCoroutine ("FTR1");
		StopCoroutine ("FTR2");

	
	}
	
	/// <summary>
	/// Full reset: the spawner stays stopped afterwards, so StartFireTruck must be called again to
	/// resume spawning.
	/// </summary>
	public void RestartFireTrucks () {
		
		StopCoroutine ("CreateFireTruckCor");
		
		FireTruckUp1 = false;
		FireTruckUp2 = false;
		FireTruckDown1 = false;
		FireTruckDown2 = false;
		FireTruckLeft1 = false;
		FireTruckLeft2 = false;
		FireTruckRight1 = false;
		FireTruckRight2 = false;
		
		// Trucks are hidden before their sequences are stopped. GameObject.Find only returns
		// active objects, so the eight edge-light objects must be active when this runs.
		FTUp2GO.SetActive(false);
		FTUp1GO.SetActive(false);
		FTD2GO.SetActive(false);
		FTD1GO.SetActive(false);
		FTL2GO.SetActive(false);
		FTL1GO.SetActive(false);
		FTR1GO.SetActive(false);
		FTR2GO.SetActive(false);
		
		(GameObject.Find("FTEdgeUp2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTUp2");
		(GameObject.Find("FTEdgeUp1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTUp1");
		(GameObject.Find("FTEdgeDown2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTD2");
		(GameObject.Find("FTEdgeDown1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTD1");
		(GameObject.Find("FTEdgeLeft2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTL2");
		(GameObject.Find("FTEdgeLeft1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTL1");
		(GameObject.Find("FTEdgeRight1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTR1");
		(GameObject.Find("FTEdgeRight2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		StopCoroutine ("FTR2");

	}
	void CreateFireVeh () {
		
		// Integer Random.Range excludes the upper bound, giving 0–7 with equal chance for each
		// lane; for example, 4 selects FTL2. Every value matches one branch.
		int rand = Random.Range(0, 8);
		if(rand == 0){
			FireTruckUp2 = true;
			StartCoroutine ("FTUp2");
		}else if(rand == 1){
			FireTruckUp1 = true;
			StartCoroutine ("FTUp1");
		}else if(rand == 2){
			FireTruckDown2 = true;
			StartCoroutine ("FTD2");
		}else if(rand == 3){
			FireTruckDown1 = true;
			StartCoroutine ("FTD1");
		}else if(rand == 4){
			FireTruckLeft2 = true;
			StartCoroutine ("FTL2");
		}else if(rand == 5){
			FireTruckLeft1 = true;
			StartCoroutine ("FTL1");
		}else if(rand == 6){
			FireTruckRight1 = true;
			StartCoroutine ("FTR1");
		}else if(rand == 7){
			FireTruckRight2 = true;
			StartCoroutine ("FTR2");
		}
		
	}
	
	/// <summary>
	/// Lane sequence for FTUp2GO: hide and prepare, wait, warn, free the lane's vehicles, then show
	/// the truck.
	/// </summary>
	IEnumerator FTUp2() {
		
		// Deactivating first hides the truck during the wait and ends its FireTruck light loop,
		// which is why activeB is cleared after it is shown again.
		FTUp2GO.SetActiveRecursively (false);
		// Freezing Y position and X/Z rotation keeps the truck on the road plane, turning only
		// about its vertical axis.
		FTUp2GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		// Retagged on every run, so any object that checks for the "FireTruck" tag can recognise
		// this truck.
		FTUp2GO.gameObject.tag = "FireTruck";
		// While kinematic, forces and collisions don't move the truck; this coroutine never clears
		// the flag.
		FTUp2GO.rigidbody.isKinematic = true;
		
		// The truck appears 15–30 s after selection plus a 10–15 s flashing warning; for example,
		// 20 + 12 gives 32 s from selection to arrival.
		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeUp2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehUp2s;
		// Vehicles tagged "VU2" become non-kinematic so collisions with the truck can push them.
		// If none exist, the array is empty and the loop does nothing.
		VehUp2s = GameObject.FindGameObjectsWithTag ("VU2");

		for (int i = 0; i < VehUp2s.Length; i++) {
			VehUp2s[i].rigidbody.isKinematic = false;
		}
		
		// The position is set while the truck is still inactive, so it appears directly at the
		// lane's entry point; the Y value is the same for every lane.
		FTUp2GO.transform.position = new Vector3 (4.829149f, 0.4561939f,  -43.73887f);
		// Activates the truck and its children. activeB on the child FireTruck is then cleared so
		// its Update restarts the light loop, and the warning light is switched off.
		FTUp2GO.SetActiveRecursively (true);		
		(FTUp2GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeUp2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		// The heading is reset on each run, so a rotation left over from the previous trip doesn't
		// carry over.
		FTUp2GO.transform.eulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);

	}
	
	/// <summary>
	/// Same sequence as FTUp2, for vehicles tagged "VU1" and edge light FTEdgeUp1, entering at x
	/// 8.53 instead of 4.83.
	/// </summary>
	IEnumerator FTUp1() {
		
		FTUp1GO.SetActiveRecursively (false);
		FTUp1GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		FTUp1GO.gameObject.tag = "FireTruck";
		FTUp1GO.rigidbody.isKinematic = true;

		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeUp1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehUp1s;
		VehUp1s = GameObject.FindGameObjectsWithTag ("VU1");
		
		for (int i = 0; i < VehUp1s.Length; i++) {
			VehUp1s[i].rigidbody.isKinematic = false;
		}
		
		FTUp1GO.transform.position = new Vector3 (8.526993f, 0.4561939f,  -43.73887f);
		FTUp1GO.SetActiveRecursively (true);	
		(FTUp1GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeUp1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		FTUp1GO.transform.eulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);

	}

	/// <summary>
	/// Same sequence, for "VD2" and FTEdgeDown2, entering from the far end at z 80.48 with x -8.5.
	/// </summary>
	IEnumerator FTD2() {
		
		FTD2GO.SetActiveRecursively (false);
		FTD2GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		FTD2GO.gameObject.tag = "FireTruck";
		FTD2GO.rigidbody.isKinematic = true;
		
		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeDown2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehDown2s;
		VehDown2s = GameObject.FindGameObjectsWithTag ("VD2");
		
		for (int i = 0; i < VehDown2s.Length; i++) {
			VehDown2s[i].rigidbody.isKinematic = false;
		}
	
		FTD2GO.transform.position = new Vector3 (-8.5f, 0.4561939f,  80.48441f);
		FTD2GO.SetActiveRecursively (true);	
		(FTD2GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeDown2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		FTD2GO.transform.eulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);

	}

	/// <summary>
	/// Same sequence, for "VD1" and FTEdgeDown1, entering at x -5.0 and z 80.48.
	/// </summary>
	IEnumerator FTD1() {
		
		FTD1GO.SetActiveRecursively (false);
		FTD1GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		FTD1GO.gameObject.tag = "FireTruck";
		FTD1GO.rigidbody.isKinematic = true;
		
		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeDown1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehDown1s;
		VehDown1s = GameObject.FindGameObjectsWithTag ("VD1");
		
		for (int i = 0; i < VehDown1s.Length; i++) {
			VehDown1s[i].rigidbody.isKinematic = false;
		}
	
		FTD1GO.transform.position = new Vector3 (-5.0f, 0.4561939f,  80.48441f);
		FTD1GO.SetActiveRecursively (true);	
		(FTD1GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeDown1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		FTD1GO.transform.eulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);

	}

	/// <summary>
	/// Same sequence, for "VL2" and FTEdgeLeft2, entering at x 70 and turned to 270 degrees.
	/// </summary>
	IEnumerator FTL2() {
		
		FTL2GO.SetActiveRecursively (false);
		FTL2GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		FTL2GO.gameObject.tag = "FireTruck";
		FTL2GO.rigidbody.isKinematic = true;
		
		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeLeft2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehLeft2s;
		VehLeft2s = GameObject.FindGameObjectsWithTag ("VL2");
		
		for (int i = 0; i < VehLeft2s.Length; i++) {
			VehLeft2s[i].rigidbody.isKinematic = false;
		}
	
		FTL2GO.transform.position = new Vector3 (70.0f, 0.4561939f,  4.737285f);
		FTL2GO.SetActiveRecursively (true);	
		(FTL2GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeLeft2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		FTL2GO.transform.eulerAngles = new Vector3 (0.0f, 270.0f, 0.0f);

	}

	/// <summary>
	/// Same sequence, for "VL1" and FTEdgeLeft1, entering at x 70 and turned to 90 degrees.
	/// </summary>
	IEnumerator FTL1() {
		
		FTL1GO.SetActiveRecursively (false);
		FTL1GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		FTL1GO.gameObject.tag = "FireTruck";
		FTL1GO.rigidbody.isKinematic = true;
		
		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeLeft1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehLeft1s;
		VehLeft1s = GameObject.FindGameObjectsWithTag ("VL1");
		
		for (int i = 0; i < VehLeft1s.Length; i++) {
			VehLeft1s[i].rigidbody.isKinematic = false;
		}

		FTL1GO.transform.position = new Vector3 (70.0f, 0.4561939f,  1.151317f);
		FTL1GO.SetActiveRecursively (true);	
		(FTL1GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeLeft1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		FTL1GO.transform.eulerAngles = new Vector3 (0.0f, 90.0f, 0.0f);

	}

	/// <summary>
	/// Same sequence for FTR1GO, entering at x -70 and turned to 90 degrees.
	/// </summary>
	IEnumerator FTR1() {
		
		FTR1GO.SetActiveRecursively (false);
		FTR1GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		FTR1GO.gameObject.tag = "FireTruck";
		FTR1GO.rigidbody.isKinematic = true;
		
		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeRight2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehRight2s;
		VehRight2s = GameObject.FindGameObjectsWithTag ("VR2");
		
		for (int i = 0; i < VehRight2s.Length; i++) {
			VehRight2s[i].rigidbody.isKinematic = false;
		}

		FTR1GO.transform.position = new Vector3 (-70.0f, 0.4561939f,  -1.228867f);
		FTR1GO.SetActiveRecursively (true);	
		(FTR1GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeRight2").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		FTR1GO.transform.eulerAngles = new Vector3 (0.0f, 90.0f, 0.0f);

	}

	/// <summary>
	/// Same sequence for FTR2GO, entering at x -70 and turned to 90 degrees.
	/// </summary>
	IEnumerator FTR2() {
		
		FTR2GO.SetActiveRecursively (false);
		FTR2GO.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		FTR2GO.gameObject.tag = "FireTruck";
		FTR2GO.rigidbody.isKinematic = true;
		
		yield return new WaitForSeconds(Random.Range(15f, 30f));
		(GameObject.Find("FTEdgeRight1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StartFlashing();
		yield return new WaitForSeconds(Random.Range(10f, 15f));
		
		GameObject[] VehRight1s;
		VehRight1s = GameObject.FindGameObjectsWithTag ("VR1");
		
		for (int i = 0; i < VehRight1s.Length; i++) {
			VehRight1s[i].rigidbody.isKinematic = false;
		}

		FTR2GO.transform.position = new Vector3 (-70.0f, 0.4561939f,  -4.493362f);
		FTR2GO.SetActiveRecursively (true);	
		(FTR2GO.transform.FindChild ("fire truck").GetComponent( typeof( FireTruck ) ) as FireTruck).activeB = false;
		(GameObject.Find("FTEdgeRight1").GetComponent( typeof( FireTruckEdgeLight ) ) as FireTruckEdgeLight).StopFlashing();
		
		FTR2GO.transform.eulerAngles = new Vector3 (0.0f, 90.0f, 0.0f);

	}
}
