/*
 * Drives one vehicle through a right-hand approach to a traffic light as a chain of iTween moves,
 * where each tween's "oncomplete" names the next step and Update polls position thresholds and the
 * shared light flag GV.VR1MoveFromRed to cut in. Queue places are shared with other vehicles
 * through GlobalVariables: VR1f holds the car at the stop line, VR1a and VR1b the cars claiming
 * the second and third places, and vr1speed the speed that queued cars adopt. Every tween is named
 * after the game object, so BreakeiTween must run before a new MoveTo to cancel the one in flight.
 * OnEnable resets the per-trip flags and starts the route. Crash sets crashB, after which Update
 * and the step methods that test it do nothing.
 */
using UnityEngine;
using System.Collections;

public class FTRight2 : MonoBehaviour {
	/// <summary>
	/// Speed for every tween: random 5 to 6 on enable, replaced by GV.vr1speed once the car queues,
	/// or by SpeedControll.speed in StopCollision.
	/// </summary>
	private float speed;
	private float multi;
	/// <summary>
	/// Set true whenever the car halts at a red light, in any queue place.
	/// </summary>
	private bool stoppedOnce;
	public VehState currentVehState;
	/// <summary>
	/// Shared scene state found in Awake, so the scene needs an object named "GlobalVariables"
	/// carrying that component or the lookup throws.
	/// </summary>
	GlobalVariables GV;
	/// <summary>
	/// Value of the light flag when the path-1 approach began; Update compares it with the live
	/// flag to detect a change while driving.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange = false;
    /// <summary>
    /// True from the start of the move to the second place until the car stops there or
    /// CheckIfFinallyStopped20 runs; blocks CheckBeforeSemaforAmount meanwhile.
    /// </summary>
    private bool MovingTo2ndBool = false;
	/// <summary>
	/// Same snapshot as the path-1 one, for the approach that claims the third place (VR1b).
	/// </summary>
	private bool MoveToStartPositiononPath2ToChange = false;
    /// <summary>
    /// Set once the car brakes toward the stop line; only OnEnable clears it, so queue
    /// re-evaluation stays off for the rest of the trip.
    /// </summary>
    bool decreaseBool = false;
    bool crashB = false;

    /// <summary>
    /// Update branches on these values to decide which threshold or flag to watch each frame.
    /// </summary>
    public enum VehState {

        None, MovingUpAfterFirstOnRed, DecreaseSpeed, OnRedLightStopped1st, ContinueFromMoving, ContinueFromStop,
        ContinueFromStop2, MovingToExit, MovingUpContinue, MoveToStartPositiononPath1, MoveToStartPositiononPath2,
        MoveToStartPositionWithoutPath1, MoveToStartPositionWithoutPath2, MovingUpTo2ndQueue,
         MovingUpTo3ndQueue, MovingUpAfterFullStopOnRed12, MovingUpAfterFirstOnRedCopy2, Wait2Sec,
         OnRedLightStopped2nd, OnRedLightStopped3rd, MoveToStartPositionCopy, StopCollision, Wait1Sec
    }

    void Start()
    {

    }

    void Awake()
	{
		GV = GameObject.Find ("GlobalVariables").GetComponent<GlobalVariables>();
	}

	/// <summary>
	/// Stops every tween named after this object, so two MoveTo calls never fight over the
	/// transform.
	/// </summary>
	public void BreakeiTween(){
		iTween.StopByName (gameObject.name);
	}


    void OnEnable () {

		// The truck is reused, so its flags are reset before any move starts.
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;
		GetComponent<SpeedControll> ().FTFadeIn();
		GetComponent<SpeedControll> ().createdNextToFalse ();
		// Random.Range with floats includes both ends, so the speed lies in [5, 6]; SpeedControll
		// receives the same value.
		speed = Random.Range (5f, 6f);
		GetComponent<SpeedControll> ().SetSpeed (speed);
		MoveToStartPosition ();
	}

	/// <summary>
	/// Claims the second-place slot, records the light flag and drives to z = -35, continuing with
	/// SetV2Upa.
	/// </summary>
	void MoveToStartPositiononPath1(){

        if (crashB)
            return;

		GV.VR1a = gameObject;
		MoveToStartPositiononPath1BoolToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositiononPath1;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
        ht.Add("orientToPath", true);
        // Only z is given, so iTween keeps the current x and y.
        ht.Add("z", -35);
        ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeInSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "SetV2Upa");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Re-claims VR1a and sends the car on to the second queue place.
	/// </summary>
	void SetV2Upa(){

        if (crashB)
            return;

        Debug.Log("SetV2Upa " + gameObject.name);

        GV.VR1a = gameObject;
		MovingUpTo2ndQueue ();
	}

	/// <summary>
	/// Claims VR1b and sends the car on to the third queue place.
	/// </summary>
	void SetV2Upb(){
        if (crashB)
            return;
        GV.VR1b = gameObject;
		MovingUpTo3ndQueue ();
	}

	/// <summary>
	/// Runs when the light flag flips during the path-1 approach: on green the car goes straight to
	/// the start point, on red its queue place is worked out again.
	/// </summary>
	void State2(){
        if (crashB)
            return;
        if (GV.VR1MoveFromRed) {
			MoveToStartPositionWithoutPath1 ();
		} else {
			CheckBeforeSemaforAmount ();
		}
	}

	/// <summary>
	/// Path-2 counterpart of State2; its green branch ends in SetV2Upb, so the car keeps the
	/// third-place role.
	/// </summary>
	void State2Copy(){
        if (crashB)
            return;
        if (GV.VR1MoveFromRed) {
			MoveToStartPositionWithoutPath2 ();
		} else {
			CheckBeforeSemaforAmount ();
		}
	}

	/// <summary>
	/// Drives linearly to the start point at x = -32.7838, then continues as the second-place car.
	/// </summary>
	void MoveToStartPositionWithoutPath1(){

        if (crashB)
            return;

        Debug.Log("MoveToStartPositionWithoutPath1 " + gameObject.name);
		// Re-taking the snapshot stops Update from firing again for the same flag change.
		MoveToStartPositiononPath1BoolToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -32.7838f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "SetV2Upa");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Same move to the start point as the path-1 version, but completes into SetV2Upb.
	/// </summary>
	void MoveToStartPositionWithoutPath2(){

        if (crashB)
            return;
        MoveToStartPositiononPath2ToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -32.7838f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "SetV2Upb");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Picks behaviour by the slot this car holds; with neither slot nothing happens, and VR1a is
	/// tested first if both point here. Returns early while braking or moving to the second place,
	/// so Update's per-frame calls do not restart those tweens.
	/// </summary>
	void CheckBeforeSemaforAmount(){
        if (crashB)
            return;
        if (decreaseBool || MovingTo2ndBool)
            return;
        Debug.Log("CheckBeforeSemaforAmount " + gameObject.name + " " + GV.VR1a + " " + GV.VR1b);

        if (GV.VR1a == gameObject) {
			State1 ();
		} else if (GV.VR1b == gameObject) {
				F3rdOnlyOneOrSecond ();
		}
    }

	/// <summary>
	/// At or behind the start point, the car first drives to it and then runs toward the light;
	/// otherwise it decides right away whether to brake. Example: x = -40 gives
	/// MoveToStartPositionCopy, x = -25 gives StartSlowing.
	/// </summary>
	void State1(){

        if (crashB)
            return;

		Debug.Log ("State1 " + gameObject.name);

        if (transform.position.x <= -32.7838) {
			MoveToStartPositionCopy ();
		} else {
			StartSlowing ();
		}
	}

	/// <summary>
	/// orientToPath is false here, so the car slides to the start point without turning.
	/// </summary>
	void MoveToStartPositionCopy(){

        if (crashB)
            return;

        currentVehState = VehState.MoveToStartPositionCopy;
		BreakeiTween ();
        Hashtable ht = new Hashtable();
        ht.Add("orientToPath", false);
		ht.Add("x", -32.7838f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "MovingUpAfterFirstOnRed");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// For the third-place holder: once the second-place car has reached x = -19 or beyond, this
	/// car acts as the lead (State1), otherwise as a follower. Example: VR1a at x = -18 gives
	/// State1, at x = -24 gives State1Copy.
	/// </summary>
	void F3rdOnlyOneOrSecond(){

        if (crashB)
            return;

		Debug.Log ("F3rdOnlyOneOrSecond "+GV.VR1a.transform.position.x);
		if (GV.VR1a.transform.position.x >= -19) {
			State1 ();
		} else {
			State1Copy ();
		}
	}

	/// <summary>
	/// A follower behind the start point drives there first; otherwise it goes straight to SetV2Upa
	/// and takes the second place.
	/// </summary>
	void State1Copy(){

        if (crashB)
            return;

		if (transform.position.x <= -32.7838) {
			MoveToStartPositionWithoutPath1 ();
		} else {
			SetV2Upa ();
		}
	}

	/// <summary>
	/// Moves to the second place at x = -25.5, easing out to a stop, then lets State3 decide.
	/// </summary>
	void MovingUpTo2ndQueue(){

        if (crashB)
            return;

        MovingTo2ndBool = true;
		currentVehState = VehState.MovingUpTo2ndQueue;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -25.5f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "State3");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Moves to the third place at x = -32 and stops there.
	/// </summary>
	void MovingUpTo3ndQueue(){
        if (crashB)
            return;
        currentVehState = VehState.MovingUpTo3ndQueue;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -32);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "OnRedLightStopped3rd");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// On reaching the second place: if the lead car VR1f is still at or behind the stop line (x
	/// &lt;= -19), the car stops as second; otherwise it checks whether to follow.
	/// </summary>
	void State3(){

        if (crashB)
            return;

        if (GV.VR1f.transform.position.x <= -19) {
			OnRedLightStopped2nd ();
		} else {
			CheckIfFinallyStopped20 ();
		}
	}

	/// <summary>
	/// Clears the moving flag, takes the lead car's speed, counts the stop, and asks SpeedControll
	/// to spawn the next vehicle and mark it created.
	/// </summary>
	void OnRedLightStopped2nd(){

        if (crashB)
            return;

        MovingTo2ndBool = false;
		currentVehState = VehState.OnRedLightStopped2nd;
		stoppedOnce = true;
		GetComponent<SpeedControll> ().PlayHornOnQueue ();
		speed = GV.vr1speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehRight1RedLightCount++;
		GetComponent<SpeedControll> ().CreateNewVR1 ();
		GetComponent<SpeedControll> ().SetCreatedNext (true);
	}

	/// <summary>
	/// Third-place stop: counts it like the second place but spawns no new vehicle.
	/// </summary>
	void OnRedLightStopped3rd(){

        if (crashB)
            return;
        currentVehState = VehState.OnRedLightStopped3rd;
		stoppedOnce = true;
		GetComponent<SpeedControll> ().PlayHornOnQueue ();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed = GV.vr1speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehRight1RedLightCount++;
	}

	/// <summary>
	/// At or past x = -25.5 the decision goes to ShouldSlow; further back the car drives on to x =
	/// 0.
	/// </summary>
	public void CheckIfFinallyStopped20(){

        if (crashB)
            return;

        MovingTo2ndBool = false;
		if (gameObject.transform.position.x >= -25.5f) {
			ShouldSlow ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	/// <summary>
	/// Calls with fromWaiting true act only while the car is still in Wait2Sec; Update passes
	/// false. Threshold -32 matches the third place.
	/// </summary>
	public void CheckIfFinallyStopped24(bool fromWaiting){

        if (crashB)
            return;

        if (fromWaiting && currentVehState != VehState.Wait2Sec)
            return;

		if (gameObject.transform.position.x >= -32.0f) {
			ShouldSlowCopy ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	/// <summary>
	/// Drives on to x = 0 and then continues through the junction.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2(){

        if (crashB)
            return;
        currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", 0f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "ContinueFromMoving");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Moves off from a full stop: takes the queue speed and eases in, unlike the Copy2 variant,
	/// which eases out.
	/// </summary>
	public void MovingUpAfterFullStopOnRed12(){

        if (crashB)
            return;
        currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		speed = GV.vr1speed;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", 0f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeInSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "ContinueFromMoving");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// If the lead car still waits at the stop line, move off as from a stop; otherwise keep
	/// moving.
	/// </summary>
	void ShouldSlow(){

        if (crashB)
            return;

        if (GV.VR1f.transform.position.x <= -19.0f) {
			MovingUpAfterFullStopOnRed12 ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}

	}

	/// <summary>
	/// Third-place version: compares the second-place car against x = -23.5.
	/// </summary>
	void ShouldSlowCopy(){

        if (crashB)
            return;

        if (GV.VR1a.transform.position.x <= -23.5f) {
			MovingUpAfterFullStopOnRed12 ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}

	}

	/// <summary>
	/// Update sets the state to None before calling this, so it runs once when the light turns
	/// green. The tween has no oncomplete, so nothing here follows when it ends.
	/// </summary>
	void Wait1Sec(){

        if (crashB)
            return;

        GetComponent<SpeedControll> ().Wait1SecondF ();
        currentVehState = VehState.Wait1Sec;
        speed = GV.vr1speed;
        BreakeiTween();
        Hashtable ht = new Hashtable();
        ht.Add("orientToPath", false);
        ht.Add("x", -25.5f);
        ht.Add("y", 0.4561939f);
        ht.Add("z", 0.04901218f);
        ht.Add("speed", speed);
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("name", gameObject.name);
        iTween.MoveTo(gameObject, ht);
    }

	/// <summary>
	/// Called from Update once the second-place car sees green; only hands the wait to
	/// SpeedControll.
	/// </summary>
	void Wait1Second(){
        if (crashB)
            return;
		GetComponent<SpeedControll> ().Wait1Second2F ();
	}

	/// <summary>
	/// Third-place counterpart of Wait1Second.
	/// </summary>
	void Wait2Seconds(){
        if (crashB)
            return;
		GetComponent<SpeedControll> ().Wait2Seconds2F ();
	}

	/// <summary>
	/// Keeps the Wait2Sec state so Update can watch the second-place car and call
	/// CheckIfFinallyStopped24. The tween has no oncomplete.
	/// </summary>
	void Wait2Sec(){

        if (crashB)
            return;

        currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll> ().Wait2SecondsF ();
		speed = GV.vr1speed;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", false);
		ht.Add("x", -32.0f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("name", gameObject.name);
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Claims the third-place slot, records the light flag and drives to the start point,
	/// continuing with SetV2Upb.
	/// </summary>
	void MoveToStartPositiononPath2(){

        if (crashB)
            return;

        GV.VR1b = gameObject;
		MoveToStartPositiononPath2ToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositiononPath2;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -32.7838);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeInSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "SetV2Upb");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// First move after enable, to (-20, y, -2.955774), then straight on; currentVehState is not
	/// set here.
	/// </summary>
	void MoveToStartPosition(){

        if (crashB)
            return;

        BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -20f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", -2.955774f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeInSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "MovingUpAfterFirstOnRed");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Drives to x = 80 on the same z with a look target, then DestroyF; the state is left as it
	/// was.
	/// </summary>
	void MovingUpAfterFirstOnRed(){

        if (crashB)
            return;

        Debug.Log("MovingUpAfterFirstOnRed");
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", 80f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", -2.955774f);
		ht.Add("looktarget", new Vector3(0.0f, 0.4561939f, 0.04901218f));
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "DestroyF");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Acts only in the three moving states. At or past the stop line (x &gt;= -19) the car carries
	/// on; behind it, it brakes. Example: x = -22 gives DecreaseSpeed.
	/// </summary>
	public void StartSlowing(){

        if (crashB)
            return;

        Debug.Log("StartSlowingStartSlowingStartSlowingStartSlowing "+gameObject.name + " "+ currentVehState);
        if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.x >= -19f) {
				MovingUpContinue ();
			} else {
				DecreaseSpeed ();
			}
		}
	}

	/// <summary>
	/// easeOutSine ends slowly exactly at the stop line x = -19; decreaseBool blocks queue
	/// re-evaluation during braking.
	/// </summary>
	void DecreaseSpeed(){

        if (crashB)
            return;

        decreaseBool = true;
        Debug.Log("DecreaseSpeed "+gameObject.name);
        BreakeiTween ();
		currentVehState = VehState.DecreaseSpeed;
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -19.0f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "OnRedLightStopped1st");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Becomes the lead car VR1f and publishes its speed as vr1speed, which queued cars adopt;
	/// counts the stop and spawns the next vehicle.
	/// </summary>
	void OnRedLightStopped1st(){

        if (crashB)
            return;

        Debug.Log("OnRedLightStopped1st");
        currentVehState = VehState.OnRedLightStopped1st;
		stoppedOnce = true;
		GV.VR1f = gameObject;
		GV.vr1speed = speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehRight1RedLightCount++;
		GetComponent<SpeedControll> ().CreateNewVR1 ();
		GetComponent<SpeedControll> ().SetCreatedNext (true);
	}

	/// <summary>
	/// The state guard makes repeated calls from StartSlowing harmless. Update switches to
	/// MovingToExit at x &gt;= -13, before this tween reaches -10.
	/// </summary>
	void MovingUpContinue(){
        if (crashB)
            return;
        if (currentVehState == VehState.MovingUpContinue)
            return;

        Debug.Log("MovingUpContinue");
        currentVehState = VehState.MovingUpContinue;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -10f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "MovingToExit");
		iTween.MoveTo(gameObject, ht);
		// Non-kinematic from here, via DisableKinematic, while the car crosses the junction.
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1RightF ();
		GV.VR1f = gameObject;
	}

	/// <summary>
	/// End of the route: re-enables kinematic, disables the "R2" truck, spawns a new VR2, counts
	/// the car and fades it out.
	/// </summary>
	void DestroyF(){	

        if (crashB)
            return;

        GetComponent<DisableKinematic>().EnableKin();
		GetComponent<SpeedControll>().DisableTruck("R2");
		GetComponent<SpeedControll>().CreateNewVR2();
		GV.AmountCars++;
		GetComponent<SpeedControll>().TFFadeOut();
	}

	/// <summary>
	/// On green for a car stopped or braking: at or past the stop line it moves off from rest
	/// toward x = -16, otherwise it continues toward x = -10.
	/// </summary>
	void If_z20(){

        if (crashB)
            return;

        GetComponent<DisableKinematic> ().DisableKin ();
		if (transform.position.x >= -19.0f) {
			ContinueFromStop ();
		} else {
			ContinueFromMoving ();
		}
	}

	/// <summary>
	/// Takes the lead slot and drives toward x = -10; Update hands over to MovingToExit at x &gt;=
	/// -13.
	/// </summary>
	void ContinueFromMoving(){

        if (crashB)
            return;

		Debug.Log("ContinueFromMoving");
		GV.VR1f = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1RightF ();
		currentVehState = VehState.ContinueFromMoving;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -10f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "MovingToExit");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Eases in from rest toward x = -16; Update hands over to MovingToExit at x &gt;= -17.
	/// </summary>
	void ContinueFromStop(){
        
        if (crashB)
            return;

		GV.VR1f = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1RightF ();
		currentVehState = VehState.ContinueFromStop;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", -16f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 0.04901218f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeInSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "MovingToExit");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Leaves the turn path and drives straight to (4.829149, y, 90), then DestroyF.
	/// </summary>
	void ContinueFromStop2(){

        if (crashB)
            return;

        Debug.Log("ContinueFromStop2");
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1RightF ();
		currentVehState = VehState.ContinueFromStop2;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("x", 4.829149f);
		ht.Add("y", 0.4561939f);
		ht.Add("z", 90f);
		ht.Add("speed", speed);
		ht.Add("easetype", iTween.EaseType.easeOutSine);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "DestroyF");
		iTween.MoveTo(gameObject, ht);
	}

	/// <summary>
	/// Follows a four-point curve turning toward +z; movetopath first brings the car onto the path.
	/// Update switches to ContinueFromStop2 at z &gt;= 10, which the curve passes before its last
	/// point at z = 26.19745.
	/// </summary>
	void MovingToExit(){

        if (crashB)
            return;

        Debug.Log("MovingToExit");
        currentVehState = VehState.MovingToExit;
		BreakeiTween ();
		Hashtable ht = new Hashtable();
		ht.Add("orientToPath", true);
		ht.Add("speed", speed);
		ht.Add("movetopath", true);
		ht.Add("lookahead", 0.01f);
		var path = new Vector3[]
		{
			new Vector3(-6.009407f, 0.4561939f, 0.1050574f),
			new Vector3(3.689379f, 0.4561939f, 2.687104f),
			new Vector3(5.449271f, 0.4561939f, 14.85258f),
			new Vector3(5.449271f, 0.4561939f, 26.19745f)
        };
		ht.Add("path", path);
		ht.Add("easetype", iTween.EaseType.easeOutCubic);
		ht.Add("name", gameObject.name);
		ht.Add("oncomplete", "DestroyF");
		iTween.MoveTo(gameObject, ht);
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll> ().WaitRandomSecondVeh1RightF ();
	}

	/// <summary>
	/// Acts only if the car is still stopped first or braking, so a late call after it moved off
	/// does nothing.
	/// </summary>
	void ContinueMoving(){

        if (crashB)
            return;

        if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			If_z20 ();
		}
	}

    /// <summary>
    /// crashB is set first so any pending oncomplete or Update call returns before the tween is
    /// stopped and the truck disabled.
    /// </summary>
    public void Crash()
    {
        crashB = true;
        BreakeiTween();
        GetComponent<DisableKinematic>().EnableKin();
        GetComponent<SpeedControll>().DisableTruck("R2");
    }

    /// <summary>
    /// Does not test crashB; takes SpeedControll's speed and drives linearly to the same far point
    /// as ContinueFromStop2, then DestroyF.
    /// </summary>
    public void StopCollision()
    {
        speed = GetComponent<SpeedControll>().speed;
        currentVehState = VehState.StopCollision;
        BreakeiTween();
        Hashtable ht = new Hashtable();
        ht.Add("orientToPath", true);
        ht.Add("x", 4.829149f);
        ht.Add("y", 0.4561939f);
        ht.Add("z", 90f);
        ht.Add("speed", speed);
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("name", gameObject.name);
        ht.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, ht);
    }

    /// <summary>
    /// The first if/else chain handles movement states; the second block is separate and runs every
    /// frame too. Branches that set the state to None do so that their wait call fires only once.
    /// </summary>
    void Update () {

        if (crashB)
            return;

        if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if (transform.position.x >= -19f) {
                StartSlowing ();
            }
		}
		else if (currentVehState == VehState.MovingToExit) {
			if (transform.position.z >= 10f) {
				ContinueFromStop2 ();
			}
		}
		else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			if (GV.VR1MoveFromRed) {
				ContinueMoving ();
			}
		}
		else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue) {
			if (transform.position.x >= -13f) {
				MovingToExit ();
			}
		} else if (currentVehState == VehState.ContinueFromStop) {
			if (transform.position.x >= -17f) {
				MovingToExit ();
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1) {
            // The snapshot is updated before State2, so one light change causes one call.
            if (GV.VR1MoveFromRed != MoveToStartPositiononPath1BoolToChange) {
				MoveToStartPositiononPath1BoolToChange = GV.VR1MoveFromRed;
				Debug.Log ("currentVehState == VehState.MoveToStartPositionWithoutPath1 +++++++++++++++");
				State2 ();
			}
		} else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2) {
			if (GV.VR1MoveFromRed != MoveToStartPositiononPath2ToChange) {
				MoveToStartPositiononPath2ToChange = GV.VR1MoveFromRed;
				State2Copy ();
			}
		} else if (currentVehState == VehState.MovingUpTo2ndQueue) {
            if (GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait1Sec();
            }
		}else if (currentVehState == VehState.MovingUpTo3ndQueue) {
            if (GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait2Sec();
            }
		} else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
            Debug.Log("MovingUpAfterFullStopOnRed12 MovingUpAfterFullStopOnRed12 MovingUpAfterFullStopOnRed12");
			// While red, the queue place is re-evaluated every frame; the flags in
			// CheckBeforeSemaforAmount stop it from restarting tweens.
			if (!GV.VR1MoveFromRed) {
				CheckBeforeSemaforAmount ();
			} else if (transform.position.x >= -19f) {
                StartSlowing();
            }
		} else if (currentVehState == VehState.Wait2Sec) {
			// Waits until the second-place car has moved past x = -22.5 before the third-place car
			// decides.
			if (GV.VR1a.transform.position.x > -22.5f) {
				CheckIfFinallyStopped24 (false);
			}
		}
		

		// Separate from the chain above: releases a car stopped second or third once the light
		// turns green.
		if (currentVehState == VehState.OnRedLightStopped2nd) {
			if (GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait1Second ();
			}
		} else if (currentVehState == VehState.OnRedLightStopped3rd) {
            if (GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait2Seconds();
            }
		}
    }
}
