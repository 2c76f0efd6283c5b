/*
 * Drives one pooled car down a single lane toward a traffic light as a chain of iTween moves along
 * z, with Update acting as a per-frame state machine. Each tween's oncomplete names the next
 * method, so that chain of calls is the car's route. On enable the car resets, picks a speed, and
 * uses GV.VehDown1RedLightCount to drive to the stop line at z 15 or into the queue slot at z 22
 * or z 29. GlobalVariables is shared with the other cars: it holds the car at the line (V1Df), the
 * cars in the queue slots (V1Da, V1Db), the queue speed and the VD1MoveFromRed flag that Update
 * polls to release queued cars. DestroyF returns the car to the spawn pool, and Crash freezes it
 * until it is re-enabled.
 */
using UnityEngine;
using System.Collections;

public class VehicleDown1 : MonoBehaviour
{

	/// <summary>
	/// Current tween speed in iTween units per second. OnEnable rolls 5–8 and scales it by the
	/// SpeedControll multiplier; once the car has queued, it is replaced by GV.vd1speed.
	/// </summary>
	float speed;
	float multi;

	bool stoppedOnce;

	/// <summary>
	/// Public so other scripts can read it. Update branches on it every frame, and StartSlowing,
	/// MovingUpContinue and ContinueMoving check it before acting.
	/// </summary>
	public VehState currentVehState;

	GlobalVariables GV;

   
	/// <summary>
	/// Last value of GV.VD1MoveFromRed seen while driving to the second slot. Update compares
	/// against it so State2 runs only when the flag changes, not on every frame.
	/// </summary>
	bool MoveToStartPositiononPath1BoolToChange;
	bool MovingTo2ndBool;
	/// <summary>
	/// The same change detection for the third-slot drive, feeding State2Copy.
	/// </summary>
	bool MoveToStartPositiononPath2ToChange;
	/// <summary>
	/// Set when DecreaseSpeed starts and cleared only in OnEnable. While it or MovingTo2ndBool is
	/// true, CheckBeforeSemaforAmount does nothing.
	/// </summary>
	bool decreaseBool;
	/// <summary>
	/// Set by Crash. Every moving or deciding method except StopCollision returns at once while it
	/// is true, and only OnEnable clears it.
	/// </summary>
	bool crashB;

	/// <summary>
	/// None is the resting value, and no branch of Update acts on it.
	/// </summary>
	public enum VehState
	{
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

	// Use this for initialization
	void Start ()
	{
		
	}

	void Awake ()
	{
		// Needs an object named GlobalVariables in the scene. Awake runs before the first
		// OnEnable, so GV is set before the reset code uses it.
		GV = GameObject.Find ("GlobalVariables").GetComponent<GlobalVariables> ();
	}

	public void BreakeiTween ()
	{
		// Every tween here is started with name = gameObject.name, so this stops the car's running
		// tween. Without it, a new MoveTo would fight the old one over the position.
		iTween.StopByName (gameObject.name);
	}


	/// <summary>
	/// Runs on each reactivation of a pooled car: it clears the flags, returns the car to local z
	/// 60 and rolls a new speed. Example: a roll of 6 with a multiplier of 1.5 gives speed 9, so
	/// the 25-unit drive to z 35 takes about 2.8 s.
	/// </summary>
	void OnEnable ()
	{
		crashB = false;

		decreaseBool = false;
		MovingTo2ndBool = false;

		currentVehState = VehState.None;
		BreakeiTween ();
		speed = Random.Range (5f, 8f);
		gameObject.tag = "VD1";
		GetComponent<SpeedControll> ().createdNextToFalse ();
		transform.eulerAngles = Vector3.zero;
		transform.localPosition = new Vector3 (-5, 0.456194f, 60);
		GetComponent<SpeedControll> ().SetFurtherPosition ();
		GetComponent<DisableKinematic> ().EnableKin ();
		// SetCarMultiplyer runs before carSpeedMultiplyer is read on the next line, so the read
		// gets this spawn's value.
		GetComponent<SpeedControll> ().SetCarMultiplyer ();
		multi = GetComponent<SpeedControll> ().carSpeedMultiplyer;
		speed = speed * multi;

		GetComponent<SpeedControll> ().SetSpeed (speed);

		// The count is the number of cars already stopped at the light. 0 sends this car toward
		// the stop line, 1 to the second slot and 2 to the third; any other count starts no tween,
		// and the car stays at the spawn point in state None.
		switch (GV.VehDown1RedLightCount) {
		case 0:
			MoveToStartPosition ();
			break;
		case 1:
			MoveToStartPositiononPath1 ();
			break;
		case 2:
			MoveToStartPositiononPath2 ();
			break;
		}

	}

	void MoveToStartPositiononPath1 ()
	{
		if (crashB)
			return;

		// Registers the car as second in line before it arrives, so State3 and F3rdOnlyOneOrSecond
		// of other cars can find it in GV.V1Da.
		GV.V1Da = gameObject;
		// Snapshot of the flag, so Update reacts only to a later change.
		MoveToStartPositiononPath1BoolToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath1;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 35);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		// iTween calls the named method on this object when the tween ends, so renaming a callback
		// target silently breaks the chain.
		args.Add ("oncomplete", "SetV2Upa");
		iTween.MoveTo (gameObject, args);
	}

	void SetV2Upa ()
	{
		if (crashB)
			return;

		GV.V1Da = gameObject;
		MovingUpTo2ndQueue ();
	}

	void SetV2Upb ()
	{
		if (crashB)
			return;

		GV.V1Db = gameObject;
		MovingUpTo3ndQueue ();
	}

	/// <summary>
	/// Runs when VD1MoveFromRed flips during the second-slot drive. If the flag is set, the drive
	/// restarts with a linear ease toward the same z 35 and the same callback; if it is cleared,
	/// CheckBeforeSemaforAmount decides the car's slot again.
	/// </summary>
	void State2 ()
	{
		if (crashB)
			return;

		if (GV.VD1MoveFromRed) {
			MoveToStartPositionWithoutPath1 ();
		} else {
			CheckBeforeSemaforAmount ();
		}
    }
    /// <summary>
    /// Third-slot counterpart of State2; its flag-set branch keeps the SetV2Upb callback.
    /// </summary>
    void State2Copy ()
    {
        if (crashB)
            return;

        if (GV.VD1MoveFromRed) {
			MoveToStartPositionWithoutPath2 ();
		} else {
			CheckBeforeSemaforAmount ();
		}
	}

	/// <summary>
	/// Also reached from State1Copy when a third-slot car moves up. The car becomes GV.V1Da only
	/// when SetV2Upa runs at z 35.
	/// </summary>
	void MoveToStartPositionWithoutPath1 ()
	{
		if (crashB)
			return;

		MoveToStartPositiononPath1BoolToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 35);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "SetV2Upa");
		iTween.MoveTo (gameObject, args);
	}

	void MoveToStartPositionWithoutPath2 ()
	{
      

		if (crashB)
			return;

		MoveToStartPositiononPath2ToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 35);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "SetV2Upb");
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// Decides the car's next move after the light changes. It does nothing while the car is
	/// braking to the line or driving into the second slot, so a stop in progress is not replaced.
	/// A car in neither GV.V1Da nor GV.V1Db is left alone.
	/// </summary>
	void CheckBeforeSemaforAmount ()
	{
		if (crashB)
			return;

		if (decreaseBool||MovingTo2ndBool)
			return;

		if (GV.V1Da == gameObject)
			State1 ();
		else if (GV.V1Db == gameObject)
			F3rdOnlyOneOrSecond ();
	}

	/// <summary>
	/// Cars move toward negative z, so z ≥ 35 means the car has not yet reached z 35. In that case
	/// it redoes the approach and then leaves along the MovingUpAfterFirstOnRed route; otherwise
	/// StartSlowing runs, which acts only in its three moving states.
	/// </summary>
	void State1 ()
	{
		if (crashB)
			return;

		if (transform.position.z >= 35)
			MoveToStartPositionCopy ();
		else
			StartSlowing ();
    }
    void MoveToStartPositionCopy()
    {
        if (crashB)
            return;

        currentVehState = VehState.MoveToStartPositionCopy;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("z", 35);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingUpAfterFirstOnRed");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// If the second-slot car is still at or behind the stop line (z ≥ 15), this car stays in queue
    /// logic through State1Copy; otherwise it takes the second-slot decision in State1. GV.V1Da
    /// must be set here.
    /// </summary>
    void F3rdOnlyOneOrSecond ()
	{
		if (crashB)
			return;

		if (GV.V1Da.transform.position.z >= 15)
			State1Copy ();
		else
			State1 ();
	}

	/// <summary>
	/// At or behind z 35 the car redoes the second-slot approach. Otherwise SetV2Upa makes it
	/// GV.V1Da and sends it to z 22.
	/// </summary>
	void State1Copy ()
	{
      

		if (crashB)
			return;

		if (transform.position.z >= 35)
			MoveToStartPositionWithoutPath1 ();
		else
			SetV2Upa ();
    }

    /// <summary>
    /// MovingTo2ndBool stays true until OnRedLightStopped2nd or CheckIfFinallyStopped20 clears it.
    /// </summary>
    void MovingUpTo2ndQueue ()
	{
		if (crashB)
			return;

		MovingTo2ndBool = true;
		currentVehState = VehState.MovingUpTo2ndQueue;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", false);
		args.Add ("z", 22);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "State3");
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// The slots are seven units apart: the stop line at 15, the second slot at 22 and the third at
	/// 29.
	/// </summary>
	void MovingUpTo3ndQueue ()
	{
		if (crashB)
			return;


		currentVehState = VehState.MovingUpTo3ndQueue;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", false);
		args.Add ("z", 29);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "OnRedLightStopped3rd");
		iTween.MoveTo (gameObject, args);
	}



	/// <summary>
	/// At z 22: if the front car GV.V1Df is still at the line (z ≥ 15), this car waits as second.
	/// Otherwise CheckIfFinallyStopped20 keeps it moving. An earlier car must have set GV.V1Df.
	/// </summary>
	void State3 ()
	{
		if (crashB)
			return;

		if (GV.V1Df.transform.position.z >= 15)
			OnRedLightStopped2nd ();
		else
			CheckIfFinallyStopped20 ();
	}




	/// <summary>
	/// The car takes the queue speed saved by the first car and counts itself at the light, so the
	/// count goes 1→2 and the next spawn goes to the third slot. It then asks SpeedControll for
	/// that next car.
	/// </summary>
	void OnRedLightStopped2nd ()
	{
		if (crashB)
			return;


		MovingTo2ndBool = false;
		currentVehState = VehState.OnRedLightStopped2nd;
		stoppedOnce = true;



		GetComponent<SpeedControll> ().PlayHornOnQueue ();

		speed = GV.vd1speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehDown1RedLightCount++;

		GetComponent<SpeedControll> ().CreateNewVD1 ();
		GetComponent<SpeedControll> ().SetCreatedNext (true);
	}

	void OnRedLightStopped3rd ()
	{
		if (crashB)
			return;


		currentVehState = VehState.OnRedLightStopped3rd;
		stoppedOnce = true;
		GetComponent<SpeedControll> ().PlayHornOnQueue ();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed = GV.vd1speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehDown1RedLightCount++;
	}

	/// <summary>
	/// z ≤ 22 means the car reached the slot, and ShouldSlow picks how it starts. z &gt; 22 means
	/// it is still behind the slot and drives straight on to z 10.
	/// </summary>
	public void CheckIfFinallyStopped20 ()
	{
		if (crashB)
			return;


		MovingTo2ndBool = false;
		if (gameObject.transform.position.z <= 22)
			ShouldSlow ();
		else
			MovingUpAfterFirstOnRedCopy2 ();
	}

	/// <summary>
	/// Update calls this only when z &lt; 19, and then z ≤ 29 always holds, so ShouldSlowCopy runs.
	/// </summary>
	public void CheckIfFinallyStopped24 ()
	{
		if (crashB)
			return;


		if (gameObject.transform.position.z <= 29)
			ShouldSlowCopy ();
		else
			MovingUpAfterFirstOnRedCopy2 ();
	}

	/// <summary>
	/// Drives to z 10, just past the line, then ContinueFromMoving. Unlike
	/// MovingUpAfterFullStopOnRed12 it keeps the current speed and eases out instead of starting
	/// from rest at the queue speed.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2 ()
	{
		if (crashB)
			return;


		currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 10);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, args);

	}

	public void MovingUpAfterFullStopOnRed12 ()
	{
		if (crashB)
			return;


		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		speed = GV.vd1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 10);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, args);

	}

	/// <summary>
	/// If the front car is still at the line, this car starts from a stop; if not, it rolls
	/// through.
	/// </summary>
	void ShouldSlow ()
	{
		if (crashB)
			return;


		if (GV.V1Df.transform.position.z >= 15)
			MovingUpAfterFullStopOnRed12 ();
		else
			MovingUpAfterFirstOnRedCopy2 ();
	}

	void ShouldSlowCopy ()
	{
		if (crashB)
			return;

		if (GV.V1Da.transform.position.z >= 20)
			MovingUpAfterFullStopOnRed12 ();
		else
			MovingUpAfterFirstOnRedCopy2 ();
	}

	/// <summary>
	/// Starts SpeedControll's one-second routine and rolls the car to z 22 at queue speed. No
	/// oncomplete is given, so the state stays None as Update left it.
	/// </summary>
	void Wait1Sec ()
	{
		if (crashB)
			return;

		GetComponent<SpeedControll> ().Wait1SecondF ();
		speed = GV.vd1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", false);
		args.Add ("z", 22);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		iTween.MoveTo (gameObject, args);

	}

	void Wait1Second ()
	{

		if (crashB)
			return;

		GetComponent<SpeedControll> ().Wait1Second2F ();
	}

	void Wait2Seconds ()
	{
		if (crashB)
			return;

		GetComponent<SpeedControll> ().Wait2SecondsF ();
	}

	/// <summary>
	/// Sets Wait2Sec so that Update then watches for z &lt; 19.
	/// </summary>
	void Wait2Sec ()
	{
		if (crashB)
			return;


		currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll> ().Wait2SecondsF ();
		speed = GV.vd1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", false);
		args.Add ("z", 29);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		iTween.MoveTo (gameObject, args);


	}

	/// <summary>
	/// Registers the car as third in line in GV.V1Db before it arrives.
	/// </summary>
	void MoveToStartPositiononPath2 ()
	{
		if (crashB)
			return;


		GV.V1Db = gameObject;
		MoveToStartPositiononPath2ToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 35);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "SetV2Upb");
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// The first car sets no state here, so it stays None until MovingUpAfterFirstOnRed runs at z
	/// 35.
	/// </summary>
	void MoveToStartPosition ()
	{
		if (crashB)
			return;


		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 35);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingUpAfterFirstOnRed");
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// Heads for z -55 and then DestroyF. Update turns this into MovingUpContinue once the car
	/// passes z 15.
	/// </summary>
	void MovingUpAfterFirstOnRed ()
	{
		if (crashB)
			return;

		BreakeiTween ();
		currentVehState = VehState.MovingUpAfterFirstOnRed;
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", -55);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, args);
	}

	/// <summary>
	/// Public so other scripts can stop a car. Past the line (z ≤ 15) it keeps going through
	/// MovingUpContinue; before the line, DecreaseSpeed brakes it to z 15. From Update it is called
	/// only at z ≤ 15, so there it always continues.
	/// </summary>
	public void StartSlowing ()
	{
		if (crashB)
			return;

		if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.z <= 15)
				MovingUpContinue ();
			else
				DecreaseSpeed ();
		}
	}

	void DecreaseSpeed ()
	{
		if (crashB)
			return;
		// Blocks CheckBeforeSemaforAmount. Update can still release a car that is in
		// DecreaseSpeed, even while it is braking.
		decreaseBool = true;
		BreakeiTween ();
		currentVehState = VehState.DecreaseSpeed;
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 15);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "OnRedLightStopped1st");
		iTween.MoveTo (gameObject, args);

	}

	/// <summary>
	/// The front car publishes itself as GV.V1Df and its speed as GV.vd1speed, which later queued
	/// cars adopt. The count goes 0→1, so the next spawn goes to the second slot.
	/// </summary>
	void OnRedLightStopped1st ()
	{
		if (crashB)
			return;

		currentVehState = VehState.OnRedLightStopped1st;
		stoppedOnce = true;
		GV.V1Df = gameObject;
		GV.vd1speed = speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehDown1RedLightCount++;

		GetComponent<SpeedControll> ().CreateNewVD1 ();
		GetComponent<SpeedControll> ().SetCreatedNext (true);

	}



	void MovingUpContinue ()
	{
		if (crashB)
			return;

		// Stops repeated calls from restarting the exit tween.
		if (currentVehState == VehState.MovingUpContinue)
			return;
		currentVehState = VehState.MovingUpContinue;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", -50);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, args);
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1DownF ();
		GV.V1Df = gameObject;
	}

	/// <summary>
	/// Returns the car to the pool: it updates the two counters, destroys the car's first child and
	/// hands the object to SpawnManager's WaitRandomSeconds. Reactivation later runs OnEnable. The
	/// car must have at least one child.
	/// </summary>
	void DestroyF ()
	{
		if (crashB)
			return;


		GetComponent<SpeedControll> ().WaitRandomSecondVeh1DownF ();
		GV.SpawnedDown1--;
		GV.AmountCars++;
		Destroy (transform.GetChild (0).gameObject);
		GameObject.Find ("SpawnManager").GetComponent<WaitRandomSeconds> ().AddToDown1sArray (gameObject);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// At or past the line (z ≤ 15) the car starts from rest through ContinueFromStop; behind it,
	/// it leaves through ContinueFromMoving.
	/// </summary>
	void If_z20 ()
	{
		if (crashB)
			return;


		GetComponent<DisableKinematic> ().DisableKin ();
		if (transform.position.z <= 15)
			ContinueFromStop ();
		else
			ContinueFromMoving ();


	}

	/// <summary>
	/// The tween ends at z -55, but Update switches the car to MovingToExit at z ≤ -38.
	/// </summary>
	void ContinueFromMoving ()
	{
		if (crashB)
			return;

		GV.V1Df = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1DownF ();
		currentVehState = VehState.ContinueFromMoving;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", -55);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, args);

	}

	/// <summary>
	/// Update moves the car to ContinueFromMoving at z ≤ 11, one unit before this tween ends at 10,
	/// so the car does not pause.
	/// </summary>
	void ContinueFromStop ()
	{
		if (crashB)
			return;

		GV.V1Df = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1DownF ();
		currentVehState = VehState.ContinueFromStop;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 10);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeInSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, args);

	}

	void ContinueFromStop2 ()
	{
		if (crashB)
			return;

		GetComponent<SpeedControll> ().WaitRandomSecondVeh1DownF ();
		currentVehState = VehState.ContinueFromStop2;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", 10);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.easeOutSine);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, args);

	}


	/// <summary>
	/// Last leg to z -90 with a linear ease, then DestroyF. The new state keeps Update from calling
	/// this again.
	/// </summary>
	void MovingToExit ()
	{
		if (crashB)
			return;

		currentVehState = VehState.MovingToExit;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", -90);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, args);
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1DownF ();
	}



	/// <summary>
	/// Only cars at or braking to the line continue; any other state ignores the call.
	/// </summary>
	void ContinueMoving ()
	{
		if (crashB)
			return;

		if (currentVehState == VehState.OnRedLightStopped1st) 
			If_z20 ();
		else if (currentVehState == VehState.DecreaseSpeed) 
			If_z20 ();
		

	}



	public void Crash ()
	{
		// Stopping the tween also stops the oncomplete chain, so the car stays frozen until
		// OnEnable runs.
		crashB = true;
		BreakeiTween ();
	}

	/// <summary>
	/// Not guarded by crashB. It takes the live speed from SpeedControll and drives linearly toward
	/// z -90. Update switches to MovingToExit at z ≤ -38, which restarts the same tween with
	/// DestroyF as its callback.
	/// </summary>
	public void StopCollision ()
	{
		speed = GetComponent<SpeedControll> ().speed;
		currentVehState = VehState.StopCollision;
		BreakeiTween ();
		Hashtable args = new Hashtable ();
		args.Add ("orientToPath", true);
		args.Add ("z", -90);
		args.Add ("speed", speed);
		args.Add ("easetype", iTween.EaseType.linear);
		args.Add ("name", gameObject.name);
		args.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, args);
	}

	// Update is called once per frame
	void Update ()
	{
		if (crashB)
			return;

		// By state, exactly one branch of this chain runs each frame, and most branches wait for a
		// z threshold or for GV.VD1MoveFromRed.
		if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.z <= 15)
				StartSlowing ();
		} else if (currentVehState == VehState.StopCollision) {
			if (transform.position.z <= -38)
				MovingToExit ();
		} else {
			
			if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
				if (GV.VD1MoveFromRed)
					ContinueMoving ();
			} else {
                
				if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue) {
					if (transform.position.z <= -38)
						MovingToExit ();

                } else {
                   
                    if (currentVehState == VehState.ContinueFromStop ) {
						if (transform.position.z <= 11) {
							ContinueFromMoving ();
							}
					} else {
						if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1) {
							// Example: the flag is false at spawn and turns true later; the two
							// values differ, so the new value is stored and State2 runs once.
							if (GV.VD1MoveFromRed != MoveToStartPositiononPath1BoolToChange) {
								MoveToStartPositiononPath1BoolToChange = GV.VD1MoveFromRed;
								State2 ();
							}
						} else {
							if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2) {
								if (GV.VD1MoveFromRed != MoveToStartPositiononPath2ToChange) {
									MoveToStartPositiononPath2ToChange = GV.VD1MoveFromRed;
                                    State2Copy ();
								}
							} else {
								if (currentVehState == VehState.MovingUpTo2ndQueue) {
									if (GV.VD1MoveFromRed) {
										// Setting None first makes this branch fire only once per
										// release, even though the flag stays set.
										currentVehState = VehState.None;
										Wait1Sec ();
									}
								} else {
									if (currentVehState == VehState.MovingUpTo3ndQueue) {
										if (GV.VD1MoveFromRed) {
											currentVehState = VehState.None;
											Wait2Sec ();
										}
									} else {
										if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
											// While the flag is cleared, CheckBeforeSemaforAmount
											// re-decides every frame and can brake the car at the
											// line. Once the flag is set and the car is past z 15,
											// it carries on out.
											if (!GV.VD1MoveFromRed)
												CheckBeforeSemaforAmount ();
											else if (transform.position.z <= 15)
												StartSlowing ();
										} else {
											if (currentVehState == VehState.Wait2Sec) {

												if (gameObject.transform.position.z < 19)
													CheckIfFinallyStopped24 ();
											}


										}
									}
								}
							}
						}
					}
				}
			}
		}

		// Runs after the chain in the same frame, for cars parked in the second or third slot by
		// tween callbacks. Wait1Second and Wait2Seconds only pass the wait to SpeedControll.
		if (currentVehState == VehState.OnRedLightStopped2nd) {
			if (GV.VD1MoveFromRed) {
				currentVehState = VehState.None;
				Wait1Second ();
			}
		} else if (currentVehState == VehState.OnRedLightStopped3rd) {
			if (GV.VD1MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Seconds ();
			}
		}
	}
}
