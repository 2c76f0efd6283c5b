/*
 * Drives one pooled car along a right-hand lane, from a spawn point at x = -86 to an exit near x =
 * 80, using chained iTween moves. Up to three cars can queue at a red light. OnEnable resets the
 * car and picks its route from GV.VehRight2RedLightCount. Each MoveTo names an oncomplete method
 * that starts the next leg, while Update polls GV.VR2MoveFromRed and the positions of other cars
 * each frame to switch states early. Slot ownership is shared through GlobalVariables: VR2f is the
 * lead car, VR2a the second and VR2b the third, and vr2speed is the lead car's speed.
 */
using UnityEngine;
using System.Collections;

public class VehicleRight2 : MonoBehaviour {

    /// <summary>
    /// Randomised per trip and scaled by the SpeedControll multiplier. Queued cars overwrite it
    /// with GV.vr2speed so the whole queue moves at the lead car's speed.
    /// </summary>
    private float speed;
	private float multi;
	private bool stoppedOnce;

	/// <summary>
	/// Update branches on these values. None also marks a queued car that Update has just released,
	/// so the release fires only once.
	/// </summary>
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
		StopCollision,
		Wait1Sec
	}

	public VehState currentVehState;
	/// <summary>
	/// Found by object name in Awake. Awake runs before the first OnEnable, so GV is set when
	/// OnEnable first reads it.
	/// </summary>
	GlobalVariables GV;
	
	/// <summary>
	/// Holds the value of GV.VR2MoveFromRed seen when the approach to the second slot started.
	/// Update compares against it so State2 runs once per change of the flag, not every frame.
	/// </summary>
	bool MoveToStartPositiononPath1BoolToChange;
	
	/// <summary>
	/// True while the car moves into the second slot at x = -25.5. CheckBeforeSemaforAmount ignores
	/// calls during that window.
	/// </summary>
	bool MovingTo2ndBool;
	
	bool MoveToStartPositiononPath2ToChange;

	/// <summary>
	/// Set when the car starts braking for the line and cleared only in OnEnable. It stops
	/// CheckBeforeSemaforAmount from rerouting a car that is already braking.
	/// </summary>
	bool decreaseBool;

	/// <summary>
	/// Set by Crash. Update and the movement methods (all except StopCollision) return at once
	/// while it is true, which freezes the car until OnEnable runs again.
	/// </summary>
	bool crashB;
  
    void Start() {

    }
	
	void Awake() {
		GV = GameObject.Find ("GlobalVariables").GetComponent<GlobalVariables>();
	}
       
	/// <summary>
	/// Every tween is named after this gameObject, so stopping by that name cancels this car's
	/// current move before a new one starts. Without it, two MoveTo tweens would pull the car at
	/// the same time.
	/// </summary>
	public void BreakeiTween() {
		iTween.StopByName (gameObject.name);
	}
	
	/// <summary>
	/// Runs on each reactivation from the pool (DestroyF deactivates the object), so every per-trip
	/// flag and the position are reset here.
	/// </summary>
	void OnEnable() {
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;

		currentVehState = VehState.None;
		BreakeiTween ();
        // Example: a roll of 6 with a multiplier of 1.5 gives a speed of 9.
        speed = Random.Range(5f, 7.0f);
		gameObject.tag = "VR2";
		GetComponent<SpeedControll> ().createdNextToFalse();
        transform.eulerAngles = new Vector3(0f, 90f, 0f);
		transform.localPosition = new Vector3(-86f, 0.456194f, -4.680238f);
		GetComponent<SpeedControll>().SetFurtherPosition();
        GetComponent<DisableKinematic>().EnableKin();
		GetComponent<SpeedControll> ().SetCarMultiplyer ();
		// This is read after SetCarMultiplyer so it picks up the value just set.
		multi = GetComponent<SpeedControll> ().carSpeedMultiplyer;
		speed = speed * multi;
		GetComponent<SpeedControll>().SetSpeed(speed);

		// The count is the number of cars already stopped at the light. 0 drives straight on
		// toward x = 0. 1 claims VR2a and heads for the second slot, and 2 claims VR2b for the
		// third. Any other value matches no case, and the car stays in None at the spawn point.
		switch (GV.VehRight2RedLightCount) {
		case 0:
			MovingUpAfterFirstOnRed (); 
			break;
		case 1:
			GV.VR2a = gameObject;
			MoveToStartPositionWithoutPath1 (); 
			break;
		case 2:
			GV.VR2b = gameObject;
			MoveToStartPositionWithoutPath2 (); 
			break;
		}
    }

	/// <summary>
	/// Only z is given, so iTween leaves x and y as they are. On arrival, SetV2Upa moves the car
	/// into the second slot.
	/// </summary>
	void MoveToStartPositiononPath1() {
		if (crashB) {
			return;
		}
		GV.VR2a = gameObject;
		MoveToStartPositiononPath1BoolToChange = GV.VR2MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath1;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("z", -35);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upa");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// Callback on reaching the holding point at x = -32.78. It reclaims VR2a and moves the car up
	/// to x = -25.5.
	/// </summary>
	void SetV2Upa() {
		if (crashB) {
			return;
		}
		GV.VR2a = gameObject;
		MovingUpTo2ndQueue ();
	}

	/// <summary>
	/// Same pattern for the third car: it claims VR2b and moves to x = -32, where the car stops.
	/// </summary>
	void SetV2Upb() {
		if (crashB) {
			return;
		}
		GV.VR2b = gameObject;
		MovingUpTo3ndQueue ();
	}
	
	/// <summary>
	/// Called by Update when the light flag changes during the approach. If the flag is true, the
	/// approach restarts and the new flag value is recorded. Otherwise the car's slot is
	/// re-evaluated.
	/// </summary>
	void State2() {
		if (crashB) {
			return;
		}
		if (GV.VR2MoveFromRed) {
			MoveToStartPositionWithoutPath1();
		}else {
			CheckBeforeSemaforAmount();
		}
	}
	
	void State2Copy() {
		if (crashB) {
			return;
		}
		if (GV.VR2MoveFromRed) {
			MoveToStartPositionWithoutPath2();
		}else {
			CheckBeforeSemaforAmount();
		}
	}
	
	/// <summary>
	/// Heads for the holding point x = -32.7838 and chains to SetV2Upa.
	/// MoveToStartPositionWithoutPath2 targets the same point but chains to SetV2Upb.
	/// </summary>
	void MoveToStartPositionWithoutPath1() {
		if (crashB) {
			return;
		}
		MoveToStartPositiononPath1BoolToChange = GV.VR2MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", false);
		hash.Add ("x", -32.7838f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upa");
		iTween.MoveTo (gameObject, hash);
	}
	
	void MoveToStartPositionWithoutPath2() {
		if (crashB) {
			return;
		}
		MoveToStartPositiononPath2ToChange = GV.VR2MoveFromRed;
        currentVehState = VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", -32.7838f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upb");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// Routes by the slot this car holds. A car that is neither VR2a nor VR2b does nothing here.
	/// </summary>
	void CheckBeforeSemaforAmount() {
		if (crashB) {
			return;
		}
		if (decreaseBool || MovingTo2ndBool)
			return;

		if (GV.VR2a == gameObject) {
			State1();
		}
		else if (GV.VR2b == gameObject) {
			F3rdOnlyOneOrSecond();
		}
	}
	
	void State1() {
		if (crashB) {
			return;
		}
		// A car at or behind the holding point moves there first and then runs on. A car past it
		// goes to StartSlowing, which acts only in the three moving-up states.
		if (transform.position.x <= -32.7838f) {
			MoveToStartPositionCopy();
		}else {
			StartSlowing();
		}
	}
	
	void MoveToStartPositionCopy() {
        if (crashB)  {
            return;
        }
        currentVehState = VehState.MoveToStartPositionCopy;
        BreakeiTween();
        Hashtable hash = new Hashtable();
        hash.Add("orientToPath", false);
        hash.Add("x", -32.7838f);
        hash.Add("y", 0.4561939f);
        hash.Add("z", -2.955774f);
        hash.Add("speed", speed);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("name", gameObject.name);
        hash.Add("oncomplete", "MovingUpAfterFirstOnRed");
        iTween.MoveTo(gameObject, hash);
    }
	
	void F3rdOnlyOneOrSecond() {
		if (crashB) {
			return;
		}
		// If the VR2a car has already reached the stop line (x >= -19), this car acts as the front
		// car. Otherwise it moves in behind that car.
		if (GV.VR2a.transform.position.x >= -19) {
			State1();
		}
		else {
			State1Copy();
		}
	}
	
	void State1Copy() {
		if (crashB) {
			return;
		}
		// Either path ends in SetV2Upa, so this car takes over VR2a.
		if (transform.position.x <= -32.7838f) {
			MoveToStartPositionWithoutPath1();
		}else {
			SetV2Upa();
		}
	}
	
	void MovingUpTo2ndQueue() {
		if (crashB) {
			return;
		}
		// Cleared again in OnRedLightStopped2nd or CheckIfFinallyStopped20.
		MovingTo2ndBool = true;
		currentVehState = VehState.MovingUpTo2ndQueue;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", false);
		hash.Add ("x", -25.5f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "State3");
		iTween.MoveTo (gameObject, hash);
	}

	void MovingUpTo3ndQueue() {
		if (crashB) {
			return;
		}
		currentVehState = VehState.MovingUpTo3ndQueue;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", false);
		hash.Add ("x", -32);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "OnRedLightStopped3rd");
		iTween.MoveTo (gameObject, hash);
	}
	
	/// <summary>
	/// Runs on arrival at x = -25.5. If the lead car is still at or before the line (x &lt;= -19),
	/// this car stops as second. Otherwise the front has moved off and the car keeps going.
	/// </summary>
	void State3() {
		if (crashB) {
			return;
		}
		if (GV.VR2f.transform.position.x <= -19) {
			OnRedLightStopped2nd();
		}else {
			CheckIfFinallyStopped20();
		}
	}
	
	/// <summary>
	/// Adopts the lead's speed and raises the queue count to 2, so the next spawn takes the third
	/// slot. It also asks SpeedControll for the next car.
	/// </summary>
	void OnRedLightStopped2nd() {
		if (crashB) {
			return;
		}
		MovingTo2ndBool = false;
		currentVehState = VehState.OnRedLightStopped2nd;
        stoppedOnce = true;
        GetComponent<SpeedControll> ().PlayHornOnQueue ();
		speed = GV.vr2speed;
        GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehRight2RedLightCount++;
        GetComponent<SpeedControll>().CreateNewVR2();
        GetComponent<SpeedControll>().SetCreatedNext(true);
	}
	
	/// <summary>
	/// Unlike the first and second stops, this does not call CreateNewVR2.
	/// </summary>
	void OnRedLightStopped3rd() {
		if (crashB) {
			return;
		}
		currentVehState = VehState.OnRedLightStopped3rd;
		stoppedOnce = true;
		GetComponent<SpeedControll> ().PlayHornOnQueue ();
		speed = GV.vr2speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehRight2RedLightCount++;
	}
	
	/// <summary>
	/// Example: at x = -25.5 the test passes and ShouldSlow decides, from the lead car's position,
	/// how to move off. A car still behind -25.5 just drives on.
	/// </summary>
	public void CheckIfFinallyStopped20() {
		if (crashB) {
			return;
		}
		MovingTo2ndBool = false;
        if (gameObject.transform.position.x >= -25.5f) {
            ShouldSlow();
        }
        else {
            MovingUpAfterFirstOnRedCopy2();
        }
	}
	
	/// <summary>
	/// With fromWaiting true, the call is dropped unless the car is still in Wait2Sec, so a late
	/// call after a state change has no effect. Update passes false.
	/// </summary>
	public void CheckIfFinallyStopped24(bool fromWaiting) {
		if (crashB) {
			return;
		}
		if (fromWaiting && currentVehState != VehState.Wait2Sec) {
			return;
		}
		if (gameObject.transform.position.x >= -32) {
			ShouldSlowCopy();
		}
		else {
			MovingUpAfterFirstOnRedCopy2();
		}
	}
	
	/// <summary>
	/// Runs toward x = 0 and then ContinueFromMoving. Meanwhile Update rechecks the light and
	/// position every frame.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2() {
        if (crashB) {
            return;
        }
        currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
        BreakeiTween();
        Hashtable hash = new Hashtable();
        hash.Add("orientToPath", true); 
		hash.Add("x", 0f);
        hash.Add("y", 0.4561939f);
        hash.Add("z", -2.955774f);
        hash.Add("speed", speed);
        hash.Add("easetype", iTween.EaseType.easeOutSine);
        hash.Add("name", gameObject.name);
        hash.Add("oncomplete", "ContinueFromMoving");
        iTween.MoveTo(gameObject, hash);
    }

	/// <summary>
	/// Starts from the shared queue speed with easeInSine, which fits a car pulling away from
	/// standstill.
	/// </summary>
	public void MovingUpAfterFullStopOnRed12() {
		if (crashB) {
			return;
		}
		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		speed = GV.vr2speed;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", 0f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// If the lead car is still at the line, this car uses the from-standstill move. Otherwise it
	/// uses the plain moving one.
	/// </summary>
	void ShouldSlow() {
		if (crashB) {
			return;
		}
		if (GV.VR2f.transform.position.x <= -19) {
			MovingUpAfterFullStopOnRed12 ();
		}
		else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}
	
	/// <summary>
	/// Same choice, but tested against the second car passing x = -23.5.
	/// </summary>
	void ShouldSlowCopy() {
		if (crashB) {
			return;
		}
		if (GV.VR2a.transform.position.x <= -23.5f) {
			MovingUpAfterFullStopOnRed12 ();
		}
		else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}
	
	/// <summary>
	/// Update set the state to None before calling this. No Update branch matches None and this
	/// move has no oncomplete, so this class does not advance the car further by itself.
	/// </summary>
	void Wait1Sec() {
		if (crashB) {
			return;
		}
		GetComponent<SpeedControll>().Wait1SecondF();
		speed = GV.vr2speed;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", false);
		hash.Add ("x", -25.5f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		iTween.MoveTo (gameObject, hash);
	}
	
	void Wait1Second() {
		if (crashB) {
			return;
		}
		GetComponent<SpeedControll>().Wait1Second2F();
	}
	
	void Wait2Seconds() {
		if (crashB) {
			return;
		}
		GetComponent<SpeedControll>().Wait2Seconds2F();
	}
	
	/// <summary>
	/// Unlike Wait1Sec, this sets a state. Update then watches VR2a and calls
	/// CheckIfFinallyStopped24 once that car passes x = -22.5.
	/// </summary>
	void Wait2Sec() {
		if (crashB) {
			return;
		}
		currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll> ().Wait2SecondsF ();
		speed = GV.vr2speed;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", false);
		hash.Add ("x", -32f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		iTween.MoveTo (gameObject, hash);
	}
	
	void MoveToStartPositiononPath2() {
		if (crashB) {
			return;
		}
		GV.VR2b = gameObject;
		MoveToStartPositiononPath2ToChange = GV.VR2MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath2;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("z", -35);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upb");
		iTween.MoveTo (gameObject, hash);
	}

	void MoveToStartPosition() {
		if (crashB) {
			return;
		}
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("z", -35);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingUpAfterFirstOnRed");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// The default run for a first car. Update calls StartSlowing once x &gt;= -19. If the car
	/// arrives untouched at x = 0, DestroyF recycles it.
	/// </summary>
	void MovingUpAfterFirstOnRed() {
		if (crashB) {
			return;
		}
		BreakeiTween ();
		currentVehState = VehState.MovingUpAfterFirstOnRed;
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", 0f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("looktarget", new Vector3(0, 0.4561939f, 2.955774f));
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// Only acts in the three moving-up states. A car already past the line (x &gt;= -19) keeps
	/// going, and one before it brakes.
	/// </summary>
	public void StartSlowing() {
		if (crashB) {
			return;
		}
		if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.x >= -19) {
				MovingUpContinue ();
			}else {
				DecreaseSpeed ();
			}
		}
	}

	/// <summary>
	/// Brakes toward the stop line at x = -19 and then stops as the first car.
	/// </summary>
	void DecreaseSpeed() {
		if (crashB) {
			return;
		}
		decreaseBool = true;
		BreakeiTween ();
		currentVehState = VehState.DecreaseSpeed;
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", -19f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "OnRedLightStopped1st");
		iTween.MoveTo (gameObject, hash);
	}
	
	/// <summary>
	/// Becomes VR2f and publishes its speed as vr2speed for the cars queuing behind. It raises the
	/// count so the next spawn takes the second slot.
	/// </summary>
	void OnRedLightStopped1st() {
		if (crashB) {
			return;
		}
		currentVehState = VehState.OnRedLightStopped1st;
        stoppedOnce = true;
		GV.VR2f = gameObject;
		GV.vr2speed = speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehRight2RedLightCount++;
		GetComponent<SpeedControll>().CreateNewVR2();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}

	void MovingUpContinue() {
		if (crashB) {
			return;
		}
		// Returns if already in this state, so a repeated call does not restart the tween.
		if (currentVehState == VehState.MovingUpContinue)
			return;
		currentVehState = VehState.MovingUpContinue;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", 80f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, hash);
        GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2RightF();
		GV.VR2f = gameObject;
	}
	
	/// <summary>
	/// Destroys the first child rather than pooling it, updates the spawn and total counters, and
	/// returns the object to the SpawnManager pool. Deactivating it means the next use starts in
	/// OnEnable.
	/// </summary>
	void DestroyF() {
		if (crashB) {
			return;
		}
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2RightF();
		GV.SpawnedRight2--;
		GV.AmountCars++; 
		Destroy (transform.GetChild (0).gameObject);
		GameObject.Find ("SpawnManager").GetComponent<WaitRandomSeconds> ().AddToRight2sArray (gameObject);
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// A car at or past the line (x &gt;= -19) uses the from-standstill move. One short of it
	/// continues directly.
	/// </summary>
	void If_z20() {
		if (crashB) {
			return;
		}
        GetComponent<DisableKinematic>().DisableKin();
        if (transform.position.x >= -19) {
			ContinueFromStop();
		}
		else {
			ContinueFromMoving();
		}
	}
	
	/// <summary>
	/// Targets x = 90, but Update hands over to MovingToExit once x &gt;= 55.
	/// </summary>
	void ContinueFromMoving() {
		if (crashB) {
			return;
		}
		GV.VR2f = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2RightF();
		currentVehState = VehState.ContinueFromMoving;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", 90f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, hash);
	}
	
	/// <summary>
	/// Eases toward x = -10. Update switches to ContinueFromMoving at x &gt;= -11, before this
	/// tween completes.
	/// </summary>
	void ContinueFromStop() {
		if (crashB) {
			return;
		}
		GV.VR2f = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2RightF();
		currentVehState = VehState.ContinueFromStop;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", -10f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, hash);
	}
	
	void ContinueFromStop2() {
		if (crashB) {
			return;
		}
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2RightF();
		currentVehState = VehState.ContinueFromStop2;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("z", -10);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, hash);
	}
	
	/// <summary>
	/// The final leg. Update calls it at x &gt;= 55, replacing the eased tween with a linear one to
	/// x = 80 and z = -2, and then DestroyF recycles the car.
	/// </summary>
	void MovingToExit() {
		if (crashB) {
			return;
		}
		currentVehState = VehState.MovingToExit;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", 80f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, hash);
        GetComponent<DisableKinematic>().DisableKin();
        GetComponent<SpeedControll> ().WaitRandomSecondVeh2RightF();
    }
	
	/// <summary>
	/// Only a car stopped or braking at the line is released here.
	/// </summary>
	void ContinueMoving() {
		if (crashB) {
			return;
		}
		if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			If_z20 ();
		}
	}

	/// <summary>
	/// Only OnEnable clears the flag, so a crashed car stays frozen while active.
	/// </summary>
	public void Crash() {
		crashB = true;
		BreakeiTween ();
	}

	/// <summary>
	/// Ignores crashB and takes its speed from SpeedControll. Update switches to MovingToExit at x
	/// &gt;= 55.
	/// </summary>
	public void StopCollision() {
		speed = GetComponent<SpeedControll> ().speed;
		currentVehState = VehState.StopCollision;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", 80f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -2.955774f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// The first if/else chain handles at most one state per frame. The separate if below handles
	/// the release of stopped second and third cars.
	/// </summary>
	void Update() {
		if (crashB) {
			return;
		}
		if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.x >= -19) {
				StartSlowing();
			}
		}else if (currentVehState == VehState.StopCollision) {
			if (transform.position.x >= 55) {
				MovingToExit();
			}
		} else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			if (GV.VR2MoveFromRed)
				ContinueMoving ();
		}else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue) {
			if (transform.position.x >= 55) {
				MovingToExit ();
			}
		} else if (currentVehState == VehState.ContinueFromStop) {
			if (transform.position.x >= -11) {
				ContinueFromMoving ();
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1) {
			if (GV.VR2MoveFromRed != MoveToStartPositiononPath1BoolToChange) {
				MoveToStartPositiononPath1BoolToChange = GV.VR2MoveFromRed;
				State2(); 
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2) {
			if (GV.VR2MoveFromRed != MoveToStartPositiononPath2ToChange) {
				MoveToStartPositiononPath2ToChange = GV.VR2MoveFromRed;
				State2Copy(); 
			}
		} else if (currentVehState == VehState.MovingUpTo2ndQueue) {
			// The state is set to None before the call, so the next frame does not fire the
			// release again.
			if (GV.VR2MoveFromRed) {
				currentVehState = VehState.None;
				Wait1Sec(); 
			}
		} else if (currentVehState == VehState.MovingUpTo3ndQueue) {
			if (GV.VR2MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Sec();  
			}
		} else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
			if (!GV.VR2MoveFromRed) {
				CheckBeforeSemaforAmount();
			}else if (transform.position.x >= -19) {
				StartSlowing();
			}
		} else if (currentVehState == VehState.Wait2Sec) {
			if (GV.VR2a.transform.position.x > -22.5f) {
				CheckIfFinallyStopped24(false);  
			}
		}
		// A separate if, so it is checked even when a branch above already ran this frame.
		if (currentVehState == VehState.OnRedLightStopped2nd) {
			if (GV.VR2MoveFromRed) {
				currentVehState = VehState.None;
				Wait1Second();  
			}
		}else if (currentVehState == VehState.OnRedLightStopped3rd) {
			if (GV.VR2MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Seconds();  
			}
		}
	}
}
