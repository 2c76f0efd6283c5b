/*
 * Moves one pooled car along the left lane up to a traffic light and out again. It chains iTween
 * moves through their "oncomplete" callbacks and polls state in Update. Cars share queue data
 * through GlobalVariables: the VL1f, VL1a and VL1b slot references, the VehLeft1RedLightCount
 * waiting count, the VL1MoveFromRed flag and the vl1speed queue speed. OnEnable resets the car and
 * picks a route from the waiting count. The car then drives through or stops at x 19, 25.5 or 32,
 * and moves on when the flag turns true. Every route ends in DestroyF, which hands the car back to
 * the spawn pool, while Crash freezes every step.
 */
using UnityEngine;
using System.Collections;

public class VehicleLeft1 : MonoBehaviour
{
	/// <summary>
	/// Set in OnEnable to a random 5–8 times the SpeedControll multiplier, e.g. 6 * 1.5 = 9; queued
	/// cars later replace it with GV.vl1speed so they move off at the first stopped car's speed.
	/// </summary>
	float speed;
	private float multi;
	private bool stoppedOnce;
	/// <summary>
	/// Update branches on this every frame; several steps set it to None first so a polled
	/// condition fires only once.
	/// </summary>
	public VehState currentVehState = VehState.None;

	public enum VehState
	{
		None,
		MovingUpAfterFirstOnRed, //1
		DecreaseSpeed, //2
		OnRedLightStopped1st, //3
		ContinueFromMoving, //4
		ContinueFromStop, //5
		ContinueFromStop2, // destroy //6
		MovingToExit, // //7
		MovingUpContinue, //8
		MoveToStartPositiononPath1, //9
		MoveToStartPositiononPath2, //10
		MoveToStartPositionWithoutPath1, //11
		MoveToStartPositionWithoutPath2, // 12
		MovingUpTo2ndQueue, // 13
		MovingUpTo3ndQueue, // 14
		MovingUpAfterFullStopOnRed12, // 15
		MovingUpAfterFirstOnRedCopy2, // 16
		Wait2Sec, // 17
		OnRedLightStopped2nd, // 18
		OnRedLightStopped3rd, // 19
		MoveToStartPositionCopy, // 20
		StopCollision, // 21
	}


	/// <summary>
	/// Shared by every left-lane car; looked up by object name in Awake.
	/// </summary>
	private GlobalVariables GV;




	/// <summary>
	/// Snapshot of GV.VL1MoveFromRed taken when an approach toward the second spot starts; Update
	/// compares it with the live flag to notice a change.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange;
	/// <summary>
	/// True while moving into the second spot; while set, CheckBeforeSemaforAmount does nothing for
	/// this car.
	/// </summary>
	private bool MovingTo2ndBool;
	private bool MoveToStartPositiononPath2ToChange;
	/// <summary>
	/// Set once braking toward x 19 begins and cleared only in OnEnable, so
	/// CheckBeforeSemaforAmount ignores this car for the rest of its run.
	/// </summary>
	private bool decreaseBool;

	// Use this for initialization
	void Start ()
	{
	
	}

	void Awake ()
	{
		// Awake runs before the first OnEnable, so GV is ready for OnEnable's switch; this throws
		// if no object named "GlobalVariables" exists.
		GV = GameObject.Find ("GlobalVariables").GetComponent<GlobalVariables> ();


	}


	/// <summary>
	/// Every move passes gameObject.name as the tween name, so this stops the car's running tween;
	/// each step calls it before starting a new MoveTo so that only one tween drives the car.
	/// </summary>
	public void BreakeiTween ()
	{
		iTween.StopByName (gameObject.name);
	}

	private bool crashB;
	/// <summary>
	/// Runs each time the car comes out of the pool: it clears the flags, resets the tag, pose and
	/// speed, and then picks a route from how many cars are already waiting.
	/// </summary>
	void OnEnable ()
	{
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;




		currentVehState = VehState.None;
		// Stops any tween left from the car's previous run before it is moved to the spawn point.
		BreakeiTween ();
		speed = Random.Range (5f, 8f);

		gameObject.tag = "VL1";
		GetComponent<SpeedControll> ().createdNextToFalse ();
		transform.eulerAngles = new Vector3 (0, 90f, 0);
		transform.localPosition = new Vector3 (65f, 0.456194f, 1.277443f);
		GetComponent<SpeedControll> ().SetFurtherPosition ();
		GetComponent<DisableKinematic> ().EnableKin ();
		// The multiplier is fetched after SetCarMultiplyer so the speed scales with the value that
		// call just set.
		GetComponent<SpeedControll> ().SetCarMultiplyer ();
		multi = (GetComponent<SpeedControll> ().carSpeedMultiplyer);
		speed = speed * multi;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		// Count 0 drives straight toward the light; 1 takes the VL1a slot and heads for the second
		// spot; 2 takes the VL1b slot and heads for the third. Any other count starts no tween, so
		// the car stays at the spawn point in state None.
		switch (GV.VehLeft1RedLightCount) {
		case 0:
			MoveToStartPosition ();
			
		                break;
		case 1:
			GV.VL1a = this.gameObject;
			MoveToStartPositionWithoutPath1 ();
			
		                break;
		case 2:
			GV.VL1b = this.gameObject;
			MoveToStartPositionWithoutPath2 ();
			
		                break;

		}


	
	}

	void MoveToStartPositiononPath1 ()
	{
		if (crashB) {
			return;
		}





		GV.VL1a = this.gameObject;
		MoveToStartPositiononPath1BoolToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath1;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", -35);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "SetV2Upa");
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// Completion callback of the approaches aimed at the second spot; it claims VL1a for this car
	/// and moves it on to x 25.5.
	/// </summary>
	void SetV2Upa ()
	{
		if (crashB) {
			return;
		}

		GV.VL1a = this.gameObject;
		MovingUpTo2ndQueue ();
	}

	/// <summary>
	/// Same as SetV2Upa for the third spot: it claims VL1b and moves the car on to x 32.
	/// </summary>
	void SetV2Upb ()
	{
		if (crashB) {
			return;
		}

		GV.VL1b = this.gameObject;
		MovingUpTo3ndQueue ();
	}




	/// <summary>
	/// Update calls this when the flag changes during an approach to the second spot. If the flag
	/// is now true the approach restarts with a fresh snapshot; if it is false
	/// CheckBeforeSemaforAmount decides what to do.
	/// </summary>
	void State2 ()
	{
		if (crashB) {
			return;
		}

		if (GV.VL2MoveFromRed) {
			MoveToStartPositionWithoutPath1 ();
		} else {
			CheckBeforeSemaforAmount ();
		}
	}

	/// <summary>
	/// Third-spot version of State2; it restarts the approach that ends in SetV2Upb.
	/// </summary>
	void State2Copy ()
	{
		if (crashB) {
			return;
		}

		if (GV.VL2MoveFromRed) {
			MoveToStartPositionWithoutPath2 ();
		} else {
			CheckBeforeSemaforAmount ();
		}
	}

	/// <summary>
	/// Cars travel from x 65 toward lower x; this approaches x 32.7838 and then goes to SetV2Upa.
	/// </summary>
	void MoveToStartPositionWithoutPath1 ()
	{
		if (crashB) {
			return;
		}


		MoveToStartPositiononPath1BoolToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 32.78380f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "SetV2Upa");		
		iTween.MoveTo (gameObject, args);

	}

	void MoveToStartPositionWithoutPath2 ()
	{
		if (crashB) {
			return;
		}


		// Stores the flag in the third-spot snapshot, which is the one Update checks in the
		// WithoutPath2 state.
		MoveToStartPositiononPath2ToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 32.78380f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "SetV2Upb");		
		iTween.MoveTo (gameObject, args);
		
	}

	


	/// <summary>
	/// Picks a reaction to a red light by the slot this car holds. A car that is neither VL1a nor
	/// VL1b does nothing.
	/// </summary>
	void CheckBeforeSemaforAmount ()
	{
		if (crashB) {
			return;
		}






		if (decreaseBool || MovingTo2ndBool) {
			return;
		}

		if (GV.VL1a == this.gameObject) {
			State1 ();

		} else if (GV.VL1b == this.gameObject) {
			F3rdOnlyOneOrSecond ();
		}
	}

	/// <summary>
	/// At x &gt;= 32.7838 the car has not yet passed the approach point, so it finishes the
	/// approach first. Otherwise StartSlowing runs, and it acts only in the moving-up states.
	/// </summary>
	void State1 ()
	{
		if (crashB) {
			return;
		}

		if (transform.position.x >= 32.78380f) {
			MoveToStartPositionCopy ();
		} else {			

			StartSlowing ();
			
		}
	}

	/// <summary>
	/// Ends in MovingUpAfterFirstOnRed, so the car drives on toward the light like a case-0 car.
	/// </summary>
	void MoveToStartPositionCopy ()
	{

		if (crashB) {
			return;
		}



		currentVehState = VehState.MoveToStartPositionCopy;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", false);
		args.Add ("x", 32.78380f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);

		args.Add ("oncomplete", "MovingUpAfterFirstOnRed");		
		iTween.MoveTo (gameObject, args);
	
	}



	/// <summary>
	/// Reads GV.VL1a, so that slot must be set. If the VL1a car is at or past x 19, this car
	/// behaves like the lead car; otherwise it queues behind it.
	/// </summary>
	void F3rdOnlyOneOrSecond ()
	{
		if (crashB) {
			return;
		}

		if (GV.VL1a.transform.position.x <= 19f) {
			State1 ();
		} else {
			State1Copy ();
		}
	}


	/// <summary>
	/// Before x 32.7838 the approach is restarted toward SetV2Upa; past it, SetV2Upa runs at once
	/// and hands VL1a to this car.
	/// </summary>
	void State1Copy ()
	{
		if (crashB) {
			return;
		}

		if (transform.position.x >= 32.7838f) {
			MoveToStartPositionWithoutPath1 ();
		} else {			
			SetV2Upa ();
		}
	}


	void MovingUpTo2ndQueue ()
	{
		if (crashB) {
			return;
		}

		// Stays true until OnRedLightStopped2nd or CheckIfFinallyStopped20 clears it.
		MovingTo2ndBool = true;
		currentVehState = VehState.MovingUpTo2ndQueue;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 25.5f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "State3");
		
		iTween.MoveTo (gameObject, args);
	}

	void MovingUpTo3ndQueue ()
	{
		if (crashB) {
			return;
		}
		currentVehState = VehState.MovingUpTo3ndQueue;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 32);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "OnRedLightStopped3rd");
		
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// Reads GV.VL1f. If the lead car is still at x 19 or before it, this car stops second; if the
	/// lead car has moved past, this car keeps going.
	/// </summary>
	void State3 ()
	{
		if (crashB) {
			return;
		}

		if (GV.VL1f.transform.position.x >= 19f) {
			OnRedLightStopped2nd ();
		} else {
			CheckIfFinallyStopped20 ();
		}
	}

	/// <summary>
	/// The car waits in the second spot and takes the lead car's speed. It raises the waiting
	/// count, e.g. 1 to 2, so the car created next starts with case 2 in OnEnable.
	/// </summary>
	void OnRedLightStopped2nd ()
	{
		if (crashB) {
			return;
		}


		MovingTo2ndBool = false;
		currentVehState = VehState.OnRedLightStopped2nd;

		stoppedOnce = true;


		GetComponent<SpeedControll> ().PlayHornOnQueue ();
		speed = GV.vl1speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehLeft1RedLightCount++;
		GetComponent<SpeedControll> ().CreateNewVL1 ();
		GetComponent<SpeedControll> ().SetCreatedNext (true);
	}

	/// <summary>
	/// Unlike the first and second spots, this one creates no new car, so spawning through the
	/// queue stops after three cars. The count moves from 2 to 3, a value OnEnable has no case for.
	/// </summary>
	void OnRedLightStopped3rd ()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.OnRedLightStopped3rd;
		stoppedOnce = true;
		GetComponent<SpeedControll> ().PlayHornOnQueue ();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed = GV.vl1speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehLeft1RedLightCount++;

	}



	/// <summary>
	/// x &lt;= 25.5 means the car reached the second spot; further back it checks the lead car,
	/// further on it keeps moving.
	/// </summary>
	public void CheckIfFinallyStopped20 ()
	{
		if (crashB) {
			return;
		}

		MovingTo2ndBool = false;
		if (gameObject.transform.position.x <= 25.5f) {
			ShouldSlow ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}

	}

	/// <summary>
	/// When fromWaiting is true it acts only if the car is still in Wait2Sec; Update passes false.
	/// x &lt;= 32 means the car reached the third spot.
	/// </summary>
	public void CheckIfFinallyStopped24 (bool fromWaiting)
	{



		if (crashB) {
			return;
		}

		if (fromWaiting && currentVehState != VehState.Wait2Sec) {
			return;
		}

		if (gameObject.transform.position.x <= 32f) {
			ShouldSlowCopy ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}




	/// <summary>
	/// The target x 0 is usually not reached, because Update swaps this tween for another once the
	/// car reaches x 19 or the flag turns false.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2 ()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 0f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "ContinueFromMoving");
		
		iTween.MoveTo (gameObject, args);
		
	}


	/// <summary>
	/// Switches to the queue speed and uses easeIn, suited to pulling away from a stop.
	/// </summary>
	public void MovingUpAfterFullStopOnRed12 ()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		speed = GV.vl1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 0f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, args);
	}



	/// <summary>
	/// Like State3, this compares the lead car with x 19 to choose between starting from rest and
	/// moving on.
	/// </summary>
	void ShouldSlow ()
	{
		if (crashB) {
			return;
		}

		if (GV.VL1f.transform.position.x >= 19f) {
			MovingUpAfterFullStopOnRed12 ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	/// <summary>
	/// Compares the VL1a car with x 23.5 instead of the lead car, because a third-spot car follows
	/// VL1a.
	/// </summary>
	void ShouldSlowCopy ()
	{
		if (crashB) {
			return;
		}

		if (GV.VL1a.transform.position.x >= 23.5f) {
			MovingUpAfterFullStopOnRed12 ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	/// <summary>
	/// Sets no oncomplete, so nothing in this class moves the car on when it reaches x 25.5.
	/// </summary>
	void Wait1Sec ()
	{
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll> ().Wait1SecondF ();
		speed = GV.vl1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", false);
		args.Add ("x", 25.5f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		
		iTween.MoveTo (gameObject, args);
		
	}

	/// <summary>
	/// Handles a green for a car stopped in the second spot; the wait itself is left to
	/// SpeedControll.
	/// </summary>
	void Wait1Second ()
	{
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll> ().Wait1Second2F ();
		
	}

	void Wait2Seconds ()
	{
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll> ().Wait2Seconds2F ();
		
	}

	/// <summary>
	/// Setting Wait2Sec makes Update poll the VL1a position every frame and lets
	/// CheckIfFinallyStopped24(true) act.
	/// </summary>
	void Wait2Sec ()
	{
		if (crashB) {
			return;
		}


		currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll> ().Wait2SecondsF ();
		speed = GV.vl1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", false);
		args.Add ("x", 32f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		
		iTween.MoveTo (gameObject, args);
		
	}

	void MoveToStartPositiononPath2 ()
	{
		if (crashB) {
			return;
		}

		GV.VL1b = this.gameObject;
		MoveToStartPositiononPath2ToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 32.7838);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "SetV2Upb");		
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// Case-0 route: it drives to x 32.7838 and then carries on toward the light.
	/// </summary>
	void MoveToStartPosition ()
	{
		if (crashB) {
			return;
		}
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 32.78380f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingUpAfterFirstOnRed");		
		iTween.MoveTo (gameObject, args);
	}
	
	/// <summary>
	/// Heads for x 0 while facing the looktarget point. Update calls StartSlowing once x &lt;= 19,
	/// so DestroyF is reached here only if that branch never acts.
	/// </summary>
	void MovingUpAfterFirstOnRed ()
	{
		if (crashB) {
			return;
		}

		BreakeiTween ();
		currentVehState = VehState.MovingUpAfterFirstOnRed;
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 0f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("looktarget", new Vector3 (0f,
			0.4561939f,
			2.955774f));
			
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, args);		
	}

	/// <summary>
	/// Acts only in the three moving-up states. A car at or past x 19 keeps driving through; a car
	/// before it brakes to stop at x 19.
	/// </summary>
	public void StartSlowing ()
	{
		if (crashB) {
			return;
		}

		if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 ||
			currentVehState == VehState.MovingUpAfterFullStopOnRed12 ||
			currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.x <= 19f) {
				MovingUpContinue ();
			} else {	
				DecreaseSpeed ();
			}
		}
	}

	/// <summary>
	/// Stops the car at x 19 and then goes to OnRedLightStopped1st.
	/// </summary>
	void DecreaseSpeed ()
	{

		if (crashB) {
			return;
		}


		decreaseBool = true;
		BreakeiTween ();
		currentVehState = VehState.DecreaseSpeed;
		Hashtable args = new Hashtable ();		
		args.Add ("orientToPath", true);
		args.Add ("x", 19f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "OnRedLightStopped1st");
		
		iTween.MoveTo (gameObject, args);		
	}

	/// <summary>
	/// The first stopped car publishes itself as VL1f and its speed as vl1speed for the cars
	/// behind. The waiting count goes from 0 to 1, and the next car is created.
	/// </summary>
	void OnRedLightStopped1st ()
	{
		if (crashB) {
			return;
		}

		currentVehState = VehState.OnRedLightStopped1st;
		stoppedOnce = true;
		GV.VL1f = this.gameObject;
		GV.vl1speed = speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehLeft1RedLightCount++;
		GetComponent<SpeedControll> ().CreateNewVL1 ();
		GetComponent<SpeedControll> ().SetCreatedNext (true);
	}

	void MovingUpContinue ()
	{
		if (crashB) {
			return;
		}
		// Update and StartSlowing can call this on consecutive frames; without the guard the tween
		// would restart every frame.
		if (currentVehState == VehState.MovingUpContinue) {
			return;
		}

		currentVehState = VehState.MovingUpContinue;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 10f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingToExit");		
		iTween.MoveTo (gameObject, args);

		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1LeftF ();

		// Becomes the lead car, so queued cars compare their positions against this one as it
		// leaves.
		GV.VL1f = this.gameObject;
	}


	/// <summary>
	/// Ends the car's run: it updates the counters, destroys the first child, queues the car in the
	/// SpawnManager pool and deactivates it; the next OnEnable starts it over.
	/// </summary>
	void DestroyF ()
	{
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll> ().WaitRandomSecondVeh1LeftF ();
		GV.SpawnedLeft1--;
		GV.AmountCars++;
		Destroy (transform.GetChild (0).gameObject);
		GameObject.Find ("SpawnManager").GetComponent<WaitRandomSeconds> ().AddToLeft1sArray (gameObject);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// A car already at x 19 pulls away from rest to x 16; a car still braking keeps rolling to x
	/// 10.
	/// </summary>
	void If_z20 ()
	{

		if (crashB) {
			return;
		}


		GetComponent<DisableKinematic> ().DisableKin ();
		if (transform.position.x <= 19f) {
			ContinueFromStop ();
		} else {
			ContinueFromMoving ();
		}
	}

	void ContinueFromMoving ()
	{
		if (crashB) {
			return;
		}

		// Registers this leaving car as VL1f so queued cars judge their spacing against it.
		GV.VL1f = this.gameObject;

		GetComponent<SpeedControll> ().WaitRandomSecondVeh1LeftF ();
		currentVehState = VehState.ContinueFromMoving;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 10f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingToExit");		
		iTween.MoveTo (gameObject, args);
	}

	void ContinueFromStop ()
	{
		if (crashB) {
			return;
		}


		GV.VL1f = this.gameObject;

		GetComponent<SpeedControll> ().WaitRandomSecondVeh1LeftF ();
		currentVehState = VehState.ContinueFromStop;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", 16f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -0.04901218f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingToExit");		
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// Final leg to z -55, started by Update once z &lt;= -10 during MovingToExit.
	/// </summary>
	void ContinueFromStop2 ()
	{

		if (crashB) {
			return;
		}


		GetComponent<SpeedControll> ().WaitRandomSecondVeh1LeftF ();
		currentVehState = VehState.ContinueFromStop2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", -4.829149f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -55f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "DestroyF");		
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// The path runs down to z -26, but Update replaces it with ContinueFromStop2 once the car
	/// reaches z &lt;= -10.
	/// </summary>
	void MovingToExit ()
	{
		if (crashB) {
			return;
		}


		currentVehState = VehState.MovingToExit;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("speed", speed);
		args.Add ("movetopath", true);
		args.Add ("lookahead", 0.01f);
		Vector3[] Loc = new Vector3[4];
		Loc [0] = new Vector3 (6.009407f,
			0.4561939f,
			-0.1050574f);
		Loc [1] = new Vector3 (-3.689379f,
			0.4561939f,
			-2.687104f);
			
		Loc [2] = new Vector3 (-4.829149f,
			0.4561939f,
			-14.85258f);
		Loc [3] = new Vector3 (-4.829149f,
			0.4561939f,
			-26.19745f);

		args.Add ("path", Loc);
		args.Add ("easetype", iTween.EaseType.easeOutCubic);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, args);
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1LeftF ();
	}

	void ContinueMoving ()
	{
		if (crashB) {
			return;
		}

		// Only a car stopped at the light or braking toward it is released here.
		if (currentVehState == VehState.OnRedLightStopped1st ||
			currentVehState == VehState.DecreaseSpeed) {
			If_z20 ();
		}
	}





	/// <summary>
	/// crashB stays set until the next OnEnable, and every step and Update returns at once, so the
	/// car stays where its tween stopped.
	/// </summary>
	public void Crash ()
	{
		crashB = true;
		BreakeiTween ();
	}



	/// <summary>
	/// Skips the crashB check. It takes SpeedControll's current speed and sends the car straight to
	/// the exit point, ending in DestroyF.
	/// </summary>
	public void StopCollision ()
	{
		speed = GetComponent<SpeedControll> ().speed;
		currentVehState = VehState.StopCollision;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("x", -4.829149f);
		args.Add ("y", 0.4561939f);
		args.Add ("z", -55f);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "DestroyF");		
		iTween.MoveTo (gameObject, args);
	}

	// Update is called once per frame
	void Update ()
	{



		if (crashB) {
			return;
		}

		// This chain turns frame-by-frame position or flag checks into the next tween for the
		// current state.
		if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
			
			if (transform.position.x <= 19f) {
				StartSlowing ();
			
			}
		} else if (currentVehState == VehState.MovingToExit) {
		
			if (transform.position.z <= -10f) {
				ContinueFromStop2 ();
			}
		} else if (currentVehState == VehState.OnRedLightStopped1st ||
		           currentVehState == VehState.DecreaseSpeed) {

			if (GV.VL1MoveFromRed) {
				ContinueMoving ();
			}

		} else if (currentVehState == VehState.ContinueFromMoving ||
		           currentVehState == VehState.MovingUpContinue) {
			// The 13 and 17 limits sit just before the 10 and 16 targets, so MovingToExit takes
			// over before those tweens finish.
			if (transform.position.x <= 13f) {
				MovingToExit ();
			}
		} else if (currentVehState == VehState.ContinueFromStop) {
			if (transform.position.x <= 17f) {
				MovingToExit ();
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath1 ||
		           currentVehState == VehState.MoveToStartPositionWithoutPath1) {
			// Acts only when the flag changes, and the stored copy is updated first so each change
			// is handled once.
			if (GV.VL1MoveFromRed != MoveToStartPositiononPath1BoolToChange) {
				MoveToStartPositiononPath1BoolToChange = GV.VL1MoveFromRed;
				State2 ();
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath2 ||
		           currentVehState == VehState.MoveToStartPositionWithoutPath2) {
			if (GV.VL1MoveFromRed != MoveToStartPositiononPath2ToChange) {
				MoveToStartPositiononPath2ToChange = GV.VL1MoveFromRed;
				State2Copy ();
			}
		} else if (currentVehState == VehState.MovingUpTo2ndQueue) {
			if (GV.VL1MoveFromRed) {
				// Setting the state to None before the wait keeps this branch from firing again on
				// later frames.
				currentVehState = VehState.None;
				Wait1Sec ();
			}
		} else if (currentVehState == VehState.MovingUpTo3ndQueue) {
			if (GV.VL1MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Sec ();
			}
		} else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 ||
		           currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
			// A red light while moving up sends the car back through CheckBeforeSemaforAmount; on
			// green it runs StartSlowing from x 19 onward.
			if (!GV.VL1MoveFromRed) {
				CheckBeforeSemaforAmount ();
				
			} else if (transform.position.x <= 19f) {
				StartSlowing ();
			
			}
		} else if (currentVehState == VehState.Wait2Sec) {
			// Polled every frame while in Wait2Sec; assumes GV.VL1a is set, or this throws.
			if (GV.VL1a.transform.position.x < 22.5f) {
				CheckIfFinallyStopped24 (false);
			}
				
		}

		// Checked apart from the chain above. The stopped second and third cars react to green
		// once, since the state is set to None first.
		if (currentVehState == VehState.OnRedLightStopped2nd) {
			if (GV.VL1MoveFromRed) {
				currentVehState = VehState.None;
				Wait1Second ();
			}
		} else if (currentVehState == VehState.OnRedLightStopped3rd) {
			if (GV.VL1MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Seconds ();
			}
			
		}
		
	}
}
