/*
 * Drives one vehicle down a lane along the z axis as a chain of iTween moves, where each move's
 * oncomplete names the next step and Update polls GlobalVariables each frame to branch when
 * VD2MoveFromRed changes. On enable it resets its flags, places itself at z 60, scales a random
 * speed by SpeedControll's multiplier and picks an entry route from GV.VehDown2RedLightCount.
 * Vehicles share queue positions through GV.V2Da, V2Db and V2Df, compare each other's z against
 * fixed marks such as 15, 22 and 29, and raise the count when they stop in a queue. Stopping first
 * or second in the queue also asks SpeedControll for the next vehicle. After Crash sets crashB,
 * Update and all step methods except StopCollision return at once.
 */
using UnityEngine;

public class VehicleDown2 : MonoBehaviour {

	private float speed;
	/// <summary>
	/// Update branches on this each frame; most steps set it before starting their tween, and
	/// several Update branches set it to None first so the same branch cannot fire again on the
	/// next frame.
	/// </summary>
	public VehState currentVehState;

	public enum VehState {
		None,
		MovingUpAfterFirstOnRed,
		DecreaseSpeed,
		OnRedLightStopped1st,
		ContinueFromMoving,
		ContinueFromStop,
		ContinueFromStop2,
		MovingToExit,
		MovingUpContinue,
		MoveToStartPositiononPath1,
		MoveToStartPositiononPath2,
		MoveToStartPositionWithoutPath1,
		MoveToStartPositionWithoutPath2,
		MovingUpTo2ndQueue,
		MovingUpTo3ndQueue,
		MovingUpAfterFullStopOnRed12,
		MovingUpAfterFirstOnRedCopy2,
		Wait2Sec,
		OnRedLightStopped2nd,
		OnRedLightStopped3rd,
		MoveToStartPositionCopy,
		StopCollision
	}

	private GlobalVariables GV;
	/// <summary>
	/// Last seen VD2MoveFromRed while on a path1 start leg; Update compares against it so it reacts
	/// to a change of the flag, not to its value.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange;
	private float multi;
	/// <summary>
	/// True while moving to the z 22 slot; cleared by OnRedLightStopped2nd or
	/// CheckIfFinallyStopped20, and while true CheckBeforeSemaforAmount does nothing.
	/// </summary>
	private bool MovingTo2ndBool;
	/// <summary>
	/// Same role as the path1 copy, for the path2 start legs.
	/// </summary>
	private bool MoveToStartPositiononPath2ToChange;
	/// <summary>
	/// Set by DecreaseSpeed and cleared only in OnEnable, so once braking starts
	/// CheckBeforeSemaforAmount stays inert for the rest of this run.
	/// </summary>
	private bool decreaseBool;
	private bool crashB;

	private bool stoppedOnce;

	void Start()
	{
	}

	void Awake()
	{
		// Awake runs before the first OnEnable, so GV is ready when OnEnable reads the red light
		// count.
		GV = GameObject.Find ("GlobalVariables").GetComponent<GlobalVariables> ();
	}

	public void BreakeiTween()
	{
		// Every MoveTo here passes this object's name, so stopping by name cancels the current
		// move before a new one starts and keeps one active tween per vehicle.
		iTween.StopByName(name);
	}

	void OnEnable()
	{
		// The object is reused: DestroyF deactivates it and hands it back to the spawn manager, so
		// every run-scoped flag and the state must be reset here.
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;

		currentVehState = VehState.None;

		BreakeiTween();

		//set speed here
		speed = Random.Range(5f, 7f);

		//set tag too
		gameObject.tag = "VD2";
		GetComponent<SpeedControll>().createdNextToFalse();

		//set rotation here
		transform.eulerAngles = Vector3.zero;

		// Local position, so the start point z 60 is relative to the parent; every route first
		// heads toward z 35.
		transform.localPosition = new Vector3(-8.5f, 0.456194f, 60);

		//set position here
		GetComponent<SpeedControll>().SetFurtherPosition();
		GetComponent<DisableKinematic>().EnableKin();

		GetComponent<SpeedControll>().SetCarMultiplyer(); 
		multi = GetComponent<SpeedControll>().carSpeedMultiplyer;

		// For example, a roll of 6 with a multiplier of 1.5 gives a speed of 9, which is also
		// passed to SpeedControll.
		speed = speed * multi;

		GetComponent<SpeedControll>().SetSpeed(speed);

		// 0 means no vehicle is queued, so it drives straight through; 1 and 2 send it to the
		// first and second waiting slots. Any other count starts no move and leaves the state at
		// None.
		switch(GV.VehDown2RedLightCount)
		{
		case 0:
			MoveToStartPosition();
			break;
		case 1:
			MoveToStartPositiononPath1();
			break;
		case 2:
			MoveToStartPositiononPath2();
			break;
		}
	}

	void MoveToStartPositiononPath1()
	{
		if (crashB) {
			return;
		}


		//create for light
		GV.V2Da = gameObject;

		// Snapshot of the flag, so Update only calls State2 once the flag later differs.
		MoveToStartPositiononPath1BoolToChange = GV.VD2MoveFromRed;

		currentVehState = VehState.MoveToStartPositiononPath1;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 35, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeInSine, 
			"name",name,
			"oncomplete", "SetV2Upa"
		));
	}

	void SetV2Upa()
	{
		if (crashB) {
			return;
		}
		//for light
		GV.V2Da = gameObject;
		// SetV2Upa re-claims V2Da because State1Copy can reach it without the path1 start step
		// having run.
		MovingUpTo2ndQueue();
	}

	void SetV2Upb()
	{
		if (crashB) {
			return;
		}
		
		//for light
		GV.V2Db = gameObject;
		MovingUpTo3ndQueue();
	}

	/// <summary>
	/// Called when the flag flips mid-approach: if it is now set, restart the approach with linear
	/// easing; otherwise decide by which queue slot this vehicle holds.
	/// </summary>
	void State2()
	{
		if (crashB) {
			return;
		}

		if (GV.VD2MoveFromRed) {
			MoveToStartPositionWithoutPath1();
		}
		else {
			CheckBeforeSemaforAmount();
		}
	}

	void State2Copy()
	{
		if (crashB) {
			return;
		}

		if (GV.VD2MoveFromRed) {
 			MoveToStartPositionWithoutPath2();
		}
		else {
			CheckBeforeSemaforAmount();
		}
	}

	void MoveToStartPositionWithoutPath1()
	{
		if (crashB) {
			return;
		}


		MoveToStartPositiononPath1BoolToChange = GV.VD2MoveFromRed;

		currentVehState = VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 35, 
			"speed", speed, 
			"easetype",iTween.EaseType.linear, 
			"name",name,
			"oncomplete", "SetV2Upa"
		));
	}

	void MoveToStartPositionWithoutPath2()
	{
		if (crashB) {
			return;
		}

		MoveToStartPositiononPath2ToChange = GV.VD2MoveFromRed;

		currentVehState = VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 35, 
			"speed", speed, 
			"easetype",iTween.EaseType.linear, 
			"name",name,
			"oncomplete", "SetV2Upb"
		));
	}


	/// <summary>
	/// Returns while braking or heading to slot two, so a flag flip cannot start a competing tween;
	/// a vehicle holding neither V2Da nor V2Db does nothing.
	/// </summary>
	void CheckBeforeSemaforAmount()
	{
		if (crashB) {
			return;
		}

		if (decreaseBool || MovingTo2ndBool) {
			return;
		}

		if (GV.V2Da == gameObject) {
			State1 ();
		}
		else if(GV.V2Db == gameObject) {
			F3rdOnlyOneOrSecond ();
		}
	}

	void State1()
	{
		if (crashB) {
			return;
		}

		// At or behind z 35 the vehicle first finishes reaching 35 and then drives on; ahead of
		// it, it brakes through StartSlowing.
		if (transform.position.z >= 35) {
			MoveToStartPositionCopy ();
			return;
		}
		StartSlowing ();
	}

	void MoveToStartPositionCopy()
	{
		if (crashB) {
			return;
		}


		currentVehState = VehState.MoveToStartPositionCopy;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false,
			"z", 35, 
			"speed", speed, 
			"easetype",iTween.EaseType.linear, 
			"name",name,
			"oncomplete", "MovingUpAfterFirstOnRed"
		));
	}

	void F3rdOnlyOneOrSecond()
	{
		if (crashB) {
			return;
		}

		// Requires GV.V2Da to be assigned. If the first-slot vehicle is still at or behind z 15
		// this one takes the first-slot route, otherwise it is handled like the first slot itself.
		if (GV.V2Da.transform.position.z >= 15) {
			State1Copy ();
		} else {
			State1 ();
		}
	}

	void State1Copy()
	{
		if (crashB) {
			return;
		}


		if (transform.position.z >= 35) {
			MoveToStartPositionWithoutPath1 ();
		} else {
			SetV2Upa ();
		}
	}

	void MovingUpTo2ndQueue()
	{
		if (crashB) {
			return;
		}

		MovingTo2ndBool = true;

		currentVehState = VehState.MovingUpTo2ndQueue;
		BreakeiTween();
		// Stops at the second slot, z 22, then State3 decides whether to stay there.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false,
			"z", 22, 
			"speed", speed, 
			"easetype", iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "State3"
		));
	}

	void MovingUpTo3ndQueue()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.MovingUpTo3ndQueue;
		BreakeiTween();
		// Third slot at z 29; on completion it stops there.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false,
			"z", 29, 
			"speed", speed, 
			"easetype", iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "OnRedLightStopped3rd"
		));
	}

	void State3()
	{
		if (crashB) {
			return;
		}

		// Requires GV.V2Df. If the front vehicle is still at or behind z 15 it is waiting, so stop
		// here; otherwise it has left, so check whether to keep going.
		if (GV.V2Df.transform.position.z >= 15) {
			OnRedLightStopped2nd();
		}
		else {
			CheckIfFinallyStopped20();
		}
	}

	void OnRedLightStopped2nd()
	{
		if (crashB) {
			return;
		}

		MovingTo2ndBool = false;

		currentVehState = VehState.OnRedLightStopped2nd;

		stoppedOnce = true;

		GetComponent<SpeedControll>().PlayHornOnQueue();

		// vd2speed is the speed stored by the first vehicle that stopped, so queued vehicles
		// restart at that speed.
		speed = GV.vd2speed;

		GetComponent<SpeedControll>().SetSpeed(speed);
		// The count selects the next spawn's route in OnEnable, for example 1 after the first stop
		// and 2 after the second; the third stop raises it to 3 without requesting another
		// vehicle.
		GV.VehDown2RedLightCount++;
		GetComponent<SpeedControll>().CreateNewVD2();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}

	void OnRedLightStopped3rd()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.OnRedLightStopped3rd;

		stoppedOnce = true;

		GetComponent<SpeedControll>().PlayHornOnQueue();
		speed = GV.vd2speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehDown2RedLightCount++;


	}

	public void CheckIfFinallyStopped20()
	{
		if (crashB) {
			return;
		}

		MovingTo2ndBool = false;
		// At or past z 22 the vehicle has reached its slot, so ShouldSlow decides; still behind
		// it, it drives straight on.
		if (gameObject.transform.position.z <= 22) {
			ShouldSlow ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	public void CheckIfFinallyStopped24()
	{
		if (crashB) {
			return;
		}

		if (gameObject.transform.position.z <= 29) {
			ShouldSlowCopy ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	void MovingUpAfterFirstOnRedCopy2()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween();
		// Runs to z 10, then ContinueFromMoving carries it on to z -55.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 10, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "ContinueFromMoving"
		));
	}

	public void MovingUpAfterFullStopOnRed12()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		// Switches to the shared queue speed before restarting from a full stop.
		speed = GV.vd2speed;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 10, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeInSine, 
			"name",name,
			"oncomplete", "ContinueFromMoving"
		));
	}

	void ShouldSlow()
	{
		if (crashB) {
			return;
		}

		if (GV.V2Df.transform.position.z >= 15) {
			MovingUpAfterFullStopOnRed12 ();

		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	void ShouldSlowCopy()
	{
		if (crashB) {
			return;
		}

		// Same choice as ShouldSlow, but it compares the first-slot vehicle against z 20.
		if (GV.V2Da.transform.position.z >= 20) {
			MovingUpAfterFullStopOnRed12 ();

		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	void Wait1Sec()
	{
		if (crashB) {
			return;
		}


		GetComponent<SpeedControll>().Wait1SecondF();

		speed = GV.vd2speed;

		BreakeiTween();
		// This move has no oncomplete and Update has already set the state to None, so no further
		// step in this class follows from it on its own.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false,
			"z", 22, 
			"speed", speed, 
			"easetype", iTween.EaseType.easeOutSine, 
			"name",name
		));
	}

	void Wait1Second()
	{
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll>().Wait1Second2F();
	}

	void Wait2Seconds()
	{
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll>().Wait2SecondsF();
	}

	void Wait2Sec()
	{
		if (crashB) {
			return;
		}

		// Update watches this state and calls CheckIfFinallyStopped24 once z drops below 19.
		currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll>().Wait2SecondsF();

		speed = GV.vd2speed;

		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false,
			"z", 29, 
			"speed", speed, 
			"easetype", iTween.EaseType.easeOutSine, 
			"name",name
		));
	}

	void MoveToStartPositiononPath2()
	{
		if (crashB) {
			return;
		}

		// Claims the second waiting slot before moving, so CheckBeforeSemaforAmount can find it
		// through V2Db.
		GV.V2Db = gameObject;

		MoveToStartPositiononPath2ToChange = GV.VD2MoveFromRed;


		currentVehState = VehState.MoveToStartPositiononPath2;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 35, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeInSine, 
			"name",name,
			"oncomplete", "SetV2Upb"
		));
	}

	void MoveToStartPosition()
	{
		if (crashB) {
			return;
		}

		// No state is set here, so it stays None from OnEnable and Update ignores this leg until
		// MovingUpAfterFirstOnRed starts.
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
												  "z", 35, 
												  "speed", speed, 
												  "easetype",iTween.EaseType.easeInSine, 
												  "name",name,
												  "oncomplete", "MovingUpAfterFirstOnRed"
												  ));
	}


	void MovingUpAfterFirstOnRed()
	{
		if (crashB) {
			return;
		}

		BreakeiTween();


		currentVehState = VehState.MovingUpAfterFirstOnRed;
		// Aims at z -55 and DestroyF; Update calls StartSlowing once this state reaches z 15 or
		// below.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", -55, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "DestroyF"
		));
	}

	public void StartSlowing()
	{
		if (crashB) {
			return;
		}

		// Acts only in the three moving states. At or below z 15 the vehicle is past the stop mark
		// and carries on; above it, for example at z 18, it brakes down to 15.
		if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.z <= 15) {
				MovingUpContinue ();
			} else {
				DecreaseSpeed ();
			}
		}
	}

	void DecreaseSpeed()
	{
		if (crashB) {
			return;
		}

		decreaseBool = true;
		BreakeiTween();
		currentVehState = VehState.DecreaseSpeed;
		// Brakes to the stop mark at z 15, then OnRedLightStopped1st records it as the front
		// vehicle.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 15, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "OnRedLightStopped1st"
		));
	}

	void OnRedLightStopped1st()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.OnRedLightStopped1st;

		stoppedOnce = true;

		// Becomes the front vehicle whose z the followers test against 15.
		GV.V2Df = gameObject;

		// Stores this speed for the vehicles queued behind it.
		GV.vd2speed = speed;

		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehDown2RedLightCount++;
		GetComponent<SpeedControll>().CreateNewVD2();
		GetComponent<SpeedControll>().SetCreatedNext(true);

	}

	void MovingUpContinue()
	{
		if (crashB) {
			return;
		}

		// StartSlowing can be reached on several frames; this guard stops the tween from
		// restarting each time.
		if (currentVehState == VehState.MovingUpContinue) {
			return;
		}

		currentVehState = VehState.MovingUpContinue;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", -50, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "MovingToExit"
		));
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll>().WaitRandomSecondVeh2DownF();
		// Still becomes the front vehicle even when passing, so followers compare against the
		// vehicle that is leaving.
		GV.V2Df = gameObject;
	}

	//delete here
	void DestroyF()
	{
		if (crashB) {
			return;
		}

		// The vehicle is only deactivated and returned to the spawn manager's array, not
		// destroyed; only its first child is removed.
		GetComponent<SpeedControll>().WaitRandomSecondVeh2DownF();

		GV.SpawnedDown2--;
		GV.AmountCars++;

		Destroy (transform.GetChild (0).gameObject);

		GameObject.Find ("SpawnManager").GetComponent<WaitRandomSeconds> ().AddToDown2sArray (gameObject);

		gameObject.SetActive (false);

	}

	void If_z20()
	{
		if (crashB) {
			return;
		}

		GetComponent<DisableKinematic> ().DisableKin ();
		// At or below z 15 the vehicle is at the stop mark, so it restarts with ease-in; otherwise
		// it keeps its current motion.
		if (transform.position.z <= 15) {
			ContinueFromStop ();
		} else {
			ContinueFromMoving ();
		}
	}

	void ContinueFromMoving()
	{
		if (crashB) {
			return;
		}

		GV.V2Df = gameObject;

		GetComponent<SpeedControll> ().WaitRandomSecondVeh2DownF ();
		currentVehState = VehState.ContinueFromMoving;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", -55, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "MovingToExit"
		));
	}

	void ContinueFromStop()
	{
		if (crashB) {
			return;
		}

		// Update switches this state to ContinueFromMoving once z reaches 11, before the tween
		// ends at 10.
		GV.V2Df = gameObject;

		GetComponent<SpeedControll> ().WaitRandomSecondVeh2DownF ();
		currentVehState = VehState.ContinueFromStop;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 10, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeInSine, 
			"name",name,
			"oncomplete", "ContinueFromMoving"
		));
	}

	void ContinueFromStop2()
	{
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll> ().WaitRandomSecondVeh2DownF ();
		currentVehState = VehState.ContinueFromStop2;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", 10, 
			"speed", speed, 
			"easetype",iTween.EaseType.easeOutSine, 
			"name",name,
			"oncomplete", "DestroyF"
		));
	}


	void MovingToExit()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.MovingToExit;
		BreakeiTween();
		// Final leg to z -90, after which DestroyF recycles the vehicle.
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", -90, 
			"speed", speed, 
			"easetype",iTween.EaseType.linear, 
			"name",name,
			"oncomplete", "DestroyF"
		));
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2DownF ();
	}

	void ContinueMoving()
	{
		if (crashB) {
			return;
		}

		// Only a vehicle that is stopped or braking at the mark resumes here.
		if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			If_z20 ();
		}
	}

	/// <summary>
	/// OnEnable is the only place crashB is cleared, so a crashed vehicle stays frozen until it is
	/// reused.
	/// </summary>
	public void Crash()
	{
		crashB = true;
		BreakeiTween ();
	}

	/// <summary>
	/// Has no crashB guard and takes its speed from SpeedControll; Update hands over to
	/// MovingToExit at z -38, which restarts the move toward the same target.
	/// </summary>
	public void StopCollision()
	{
		speed = GetComponent<SpeedControll> ().speed;
		currentVehState = VehState.StopCollision;
		BreakeiTween();
		iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true,
			"z", -90, 
			"speed", speed, 
			"easetype",iTween.EaseType.linear, 
			"name",name,
			"oncomplete", "MovingToExit"
		));
	}

	void Update()
	{
		if (crashB) {
			return;
		}



		// This first chain handles one state per frame; the two stop states below are checked
		// afterward in a separate chain.
		if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.z <= 15) {
				StartSlowing ();
			}
		} else if (currentVehState == 	VehState.StopCollision) {
			if (transform.position.z <= -38) {
				MovingToExit ();
			}
		} else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			if (GV.VD2MoveFromRed) {
				ContinueMoving ();
			}
		} else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue) {
			if (transform.position.z <= -38) {
				MovingToExit ();
			}
		} else if (currentVehState == VehState.ContinueFromStop) {
			if (transform.position.z <= 11) {
				ContinueFromMoving ();
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1) {
			// Responds only to a change of the flag, then stores the new value so it fires once
			// per change.
			if (GV.VD2MoveFromRed != MoveToStartPositiononPath1BoolToChange) {
				MoveToStartPositiononPath1BoolToChange = GV.VD2MoveFromRed;
				State2 ();
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2) {
			if (GV.VD2MoveFromRed != MoveToStartPositiononPath2ToChange) {
				MoveToStartPositiononPath2ToChange = GV.VD2MoveFromRed;
				State2Copy ();
			}
		} else if (currentVehState == VehState.MovingUpTo2ndQueue) {
			if (GV.VD2MoveFromRed) {
				// State is set to None before the call so this branch fires only once.
				currentVehState = VehState.None;
				Wait1Sec ();
			}
		} else if (currentVehState == VehState.MovingUpTo3ndQueue) {
			if (GV.VD2MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Sec ();
			}
		} else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
			// If the flag drops while moving on, CheckBeforeSemaforAmount decides by queue slot;
			// if it is still set, slowing is checked at z 15.
			if (!GV.VD2MoveFromRed) {
				CheckBeforeSemaforAmount ();
			} else {
				if (transform.position.z <= 15) {
					StartSlowing ();
				}
			}
		} else if (currentVehState == VehState.Wait2Sec) {
			if (gameObject.transform.position.z < 19) {
				CheckIfFinallyStopped24 ();
			}
		}

		if (currentVehState == VehState.OnRedLightStopped2nd) {
			if (GV.VD2MoveFromRed) {
				// Clearing the state first keeps Wait1Second from being called again on later
				// frames.
				currentVehState = VehState.None;
				Wait1Second ();

			}
		} else if (currentVehState == VehState.OnRedLightStopped3rd) {
			if (GV.VD2MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Seconds ();

			}
		}
	}
}
