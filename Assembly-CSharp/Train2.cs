/*
 * Runs one train the other way along the track, from z 80 to z -70 with iTween, and can hold it at
 * z 22 and release it again. OnEnable resets and starts the run, and StartSlowing and
 * ContinueMoving stop the named tween and replace it. The continuemoving flag blocks further halts
 * after a release. DestroyF counts the train and deactivates it.
 */
using UnityEngine;

public class Train2 : MonoBehaviour {

	private float multi;
	/// <summary>
	/// Tween speed in units per second, reused by every MoveTo of the run.
	/// </summary>
	private float speed;

	private GlobalVariables GV;

	/// <summary>
	/// Set once by ContinueMoving and cleared only in OnEnable.
	/// </summary>
	private bool continuemoving;

	void Start () {
		
	}


	void Awake () {
		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}

	void OnEnable () {
		continuemoving = false;
		GetComponent<SpeedControll>().speed = Random.Range(8f,10f);
		gameObject.tag = "TrainDown";
		GetComponent<SpeedControll>().PLayTrain();
		// A turn of -180 about y faces the train toward falling z, the direction of its run.
		transform.eulerAngles = new Vector3(0, -180, 0);
		transform.localPosition = new Vector3(-0.769744f,2.440641f,80f);
		GetComponent<DisableKinematic>().EnableKin();
		speed = GetComponent<SpeedControll>().speed;
		GetComponent<SpeedControll>().SetTrainMultiplyer();
		multi =  GetComponent<SpeedControll>().trainSpeedMultiplyer;
		// A base of 8 to 10 times the multiplier; with base 8 and multiplier 2 the speed is 16.
		GetComponent<SpeedControll>().speed = GetComponent<SpeedControll>().speed * multi;
		speed = GetComponent<SpeedControll>().speed;
		MovingUp();
		
	}

	private void BreakeiTween(){
		iTween.StopByName(gameObject.name);
	}


	private void MovingUp() {
		// On reaching z -70, iTween calls DestroyF by name; the tween name lets BreakeiTween stop
		// it.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -70, "speed", speed, "easetype", iTween.EaseType.easeOutSine, "name", gameObject.name, "oncomplete", "DestroyF"));
	}
	
	/// <summary>
	/// Does nothing after a resume. A train past z 22 in its direction of travel keeps going; one
	/// resting at 22 stays there.
	/// </summary>
	public void StartSlowing () {

		if (continuemoving) return;

		if (this.transform.position.z < 22) {
			MovingUpContinue ();
		} else {
			DecreaseSpeed ();
		}
	}

	private void DecreaseSpeed () {
		
		BreakeiTween();
		
		audio.Stop();
		
		// With no oncomplete, the train stays at 22 until ContinueMoving moves it.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 22,
		                                      "speed", speed,
		                                      "easetype", iTween.EaseType.easeOutSine,
		                                      "name", gameObject.name));
	}

	private void MovingUpContinue() {
		
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -70, "speed", speed, "easetype", iTween.EaseType.easeOutSine, "name", gameObject.name, "oncomplete", "DestroyF"));
	}

	public void ContinueMoving () {

		if (continuemoving) return;
		continuemoving = true;

		BreakeiTween();
		(gameObject.GetComponent(typeof(DisableKinematic)) as DisableKinematic).DisableKin();
		(gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).PLayTrainStart();

		// One unit of margin counts a train near 22 as stopped; at z 22.4 it takes
		// ContinueFromStop.
		if (transform.position.z <= 23) {
			ContinueFromStop ();
		} else {
			ContinueFromMoving();
		}
	}

	private void ContinueFromStop () {
		
		// easeInOutSine gives a gradual start from rest.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -70, 
		                                      "speed", speed, 
		                                      "easetype", iTween.EaseType.easeInOutSine,
		                                      "name", gameObject.name, "oncomplete", "DestroyF"));
	}

	private void ContinueFromMoving() {
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -70, 
		                                      "speed", speed, 
		                                      "easetype", iTween.EaseType.easeOutSine,
		                                      "name", gameObject.name, "oncomplete", "DestroyF"));
	}
	
	private void DestroyF() {

		WaitRandomSeconds.instance.WaitRandomSecondTrainDownF();

		GV.AmountTrams ++;

		// Enabling the object again runs OnEnable, which resets it for a new run.
		gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
