/*
 * Runs one train along the track from z -55 to z 90 with iTween, and can hold it at z -22 and
 * release it again. OnEnable resets the object and starts the run. StartSlowing and ContinueMoving
 * are called from outside. Each of them replaces the running tween by stopping it by name, since
 * every tween is named after the object. The continuemoving flag, shared by both, stops further
 * halts once the train has been released. When a tween to z 90 ends, DestroyF counts the train and
 * deactivates it.
 */
using UnityEngine;

public class Train1 : MonoBehaviour {

	private float multi;
	/// <summary>
	/// Tween speed in units per second, fixed at each enable and reused by every MoveTo so a
	/// resumed train keeps its pace.
	/// </summary>
	private float speed;

	private GlobalVariables GV;

	/// <summary>
	/// Set by ContinueMoving and cleared only in OnEnable, so a train is released at most once per
	/// run.
	/// </summary>
	private bool continuemoving;

	void Start () {
		
	}

	void Awake () {
		// Awake runs before OnEnable, so GV is set before the first run starts.
		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}

	void OnEnable () {
		continuemoving = false;
		GetComponent<SpeedControll>().PLayTrain();
        transform.eulerAngles = Vector3.zero;
        transform.localPosition = new Vector3(0.769744f,2.440641f,-55f);
        GetComponent<DisableKinematic>().EnableKin();
        GetComponent<SpeedControll>().speed = Random.Range(8f,10f);
        speed = GetComponent<SpeedControll>().speed;
        GetComponent<SpeedControll>().SetTrainMultiplyer();
        multi =  GetComponent<SpeedControll>().trainSpeedMultiplyer;
        // The base speed of 8 to 10 is scaled by the multiplier; with base 9 and multiplier 1.5
        // the train moves at 13.5.
        GetComponent<SpeedControll>().speed = GetComponent<SpeedControll>().speed * multi;
        speed = GetComponent<SpeedControll>().speed;
		gameObject.tag = "TrainUp";
		MovingUp();
		
	}

	private void BreakeiTween(){
		iTween.StopByName(gameObject.name);

	}

	private void MovingUp() {
		// Naming the tween lets BreakeiTween stop it; when the train reaches z 90, iTween calls
		// DestroyF by name.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 90, "speed", speed, 
		                                      "easetype", iTween.EaseType.easeOutSine,
		                                      "name", gameObject.name, "oncomplete", "DestroyF"));
	}

	/// <summary>
	/// Does nothing once a resume has been requested. A train past z -22 cannot stop before the
	/// crossing, so it keeps going; one resting at -22 stays there.
	/// </summary>
	public void StartSlowing () {

		if (continuemoving) return;



		if (this.transform.position.z > -22) {
			MovingUpContinue ();
		} else {
			DecreaseSpeed ();
		}
	}

	private void DecreaseSpeed () {

		BreakeiTween();

		audio.Stop();

		// This tween has no oncomplete, so the train rests at -22 until ContinueMoving starts a
		// new one.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -22,
		                                      "speed", speed,
		                                      "easetype", iTween.EaseType.easeOutSine,
		                                      "name", gameObject.name));
	}

	private void MovingUpContinue() {

		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 90, 
		                                      "speed", speed, 
		                                      "easetype", iTween.EaseType.easeOutSine,
		                                      "name", gameObject.name, "oncomplete", "DestroyF"));
	}
	public void ContinueMoving () {

		if (continuemoving) return;
		continuemoving = true;

		BreakeiTween();
		(gameObject.GetComponent(typeof(DisableKinematic)) as DisableKinematic).DisableKin();
		(gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).PLayTrainStart();
		
		// The margin of one unit counts a train that eased close to -22 as stopped; at z -22.5 it
		// takes ContinueFromStop.
		if (transform.position.z >= -23) {
			ContinueFromStop ();
		} else {
			ContinueFromMoving();
		}
	}

	private void ContinueFromStop () {

		// easeInOutSine makes the train pull away gradually from rest instead of starting at full
		// speed.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 90, 
		                                      "speed", speed, 
		                                      "easetype", iTween.EaseType.easeInOutSine,
		                                      "name", gameObject.name, "oncomplete", "DestroyF"));
	}

	private void ContinueFromMoving() {
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 90, 
		                                      "speed", speed, 
		                                      "easetype", iTween.EaseType.easeOutSine,
		                                      "name", gameObject.name, "oncomplete", "DestroyF"));
	}
	
	private void DestroyF() {

		WaitRandomSeconds.instance.WaitRandomSecondTrainUpF();

		GV.AmountTrams ++;

		// Deactivating ends this run; enabling the object again runs OnEnable, which resets its
		// position, speed and flag.
		gameObject.SetActiveRecursively(false);


	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
