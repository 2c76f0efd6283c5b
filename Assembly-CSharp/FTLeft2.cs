/*
 * Moves a pooled vehicle toward an exit as a chain of iTween moves: each move names the next
 * method in its oncomplete, and Update polls position and GlobalVariables to cut a move short.
 * OnEnable starts the chain. The shared flag VL2MoveFromRed decides whether the vehicle drives
 * through, stops first at x = 19, or waits second at x = 25.5 or third at x = 32. GlobalVariables
 * fields VL2a, VL2b and VL2f record which vehicle holds which queue slot, and vl2speed passes the
 * first stopped vehicle's speed to those behind it. After Crash sets crashB, Update and every
 * movement step except StopCollision return at once until OnEnable clears it.
 */
using UnityEngine;
using System.Collections;

public class FTLeft2 : MonoBehaviour {

	// OnStart
	private float speed;
	private float multi;
	/// <summary>
	/// Set to true by each of the three red-light stop handlers; OnEnable leaves it as it is.
	/// </summary>
	private bool stoppedOnce = false;

	// CurrentState
	public VehState currentVehState = VehState.None;


	/// <summary>
	/// Update branches on this value each frame. Setting it to None before a wait step makes the
	/// matching Update check fire only once.
	/// </summary>
	public enum VehState{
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
	#region GVv2

	/// <summary>
	/// Shared with other vehicles in the lane; holds the slot owners VL2a, VL2b and VL2f, the
	/// red-light flag VL2MoveFromRed, the queue speed vl2speed and the counters.
	/// </summary>
	private GlobalVariables GV;
	/// <summary>
	/// Last seen value of VL2MoveFromRed while in a Path1 start state. Update compares it each
	/// frame and calls State2 only when the flag has changed.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange = false;
	/// <summary>
	/// True from MovingUpTo2ndQueue until OnRedLightStopped2nd or CheckIfFinallyStopped20 runs;
	/// while it is true, CheckBeforeSemaforAmount does nothing.
	/// </summary>
	private bool MovingTo2ndBool = false;
	/// <summary>
	/// Same as the Path1 snapshot, but read by Update in the Path2 start states before it calls
	/// State2Copy.
	/// </summary>
	private bool MoveToStartPositiononPath2ToChange = false;


	#endregion

	// Vairables
	private bool decreaseBool = false;

	// Crash
	private bool crashB=false;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Needs an object named GlobalVariables with that component in the scene at load; otherwise
	/// GetComponent is called on null.
	/// </summary>
	void Awake () {
		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}


	/// <summary>
	/// Every move in this class names its tween after gameObject.name, so this stops the running
	/// move before a new one starts and avoids two tweens fighting over the transform.
	/// </summary>
	public void BreakeiTween () {
		iTween.StopByName (gameObject.name);
	}

	void OnEnable () {

		// The truck is reused, so its flags are reset before any move starts.
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;
		// Fading in and clearing the created-next flag happen before the first move, so a reused
		// vehicle starts with the same SpeedControll state as a new one.
		GetComponent<SpeedControll> ().FTFadeIn();

		GetComponent<SpeedControll> ().createdNextToFalse ();

		// Each spawn gets its own speed between 5 and 6, for example 5.4. Queued vehicles later
		// replace it with vl2speed.
		speed = Random.Range (5f, 6f);

		GetComponent<SpeedControll> ().SetSpeed (speed);

		// Starts the chain: start point, then MovingUpAfterFirstOnRed, which heads for x = -80
		// unless Update diverts it.
		MoveToStartPosition ();

	}

	/// <summary>
	/// Takes queue slot VL2a and records the current light flag. Only z is given to the tween, so
	/// the move is along z to -35 before SetV2Upa moves it up to the second queue place.
	/// </summary>
	void MoveToStartPositiononPath1(){

		if (crashB) {
			return;
		}

		GV.VL2a = gameObject;

		MoveToStartPositiononPath1BoolToChange = GV.VL2MoveFromRed;

		currentVehState = VehState.MoveToStartPositiononPath1;

		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("z", -35);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeInSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "SetV2Upa");
		
		iTween.MoveTo (gameObject, hTable);


	}
	/// <summary>
	/// Confirms VL2a ownership on arrival, then moves up to the second place at x = 25.5.
	/// </summary>
	void SetV2Upa(){
		
		if (crashB) {
			return;
		}
		
		GV.VL2a = gameObject;
		
		MovingUpTo2ndQueue ();
	}
	/// <summary>
	/// Path2 counterpart of SetV2Upa: claims VL2b and moves to the third place at x = 32.
	/// </summary>
	void SetV2Upb(){
		
		if (crashB) {
			return;
		}
		
		GV.VL2b = gameObject;
		
		MovingUpTo3ndQueue ();
	}

	/// <summary>
	/// Called from Update when the light flag changes during a Path1 start move. With the flag true
	/// it restarts the move to the start point from where the vehicle is now; with it false it
	/// re-runs the queue check.
	/// </summary>
	void State2(){
		if (crashB) {
			return;
		}
		if (GV.VL2MoveFromRed) {
			MoveToStartPositionWithoutPath1 ();
		}
		else{
			CheckBeforeSemaforAmount ();
		}
	}

	void State2Copy(){
		if (crashB) {
			return;
		}
		if (GV.VL2MoveFromRed) {
			MoveToStartPositionWithoutPath2 ();
		}
		else{
			CheckBeforeSemaforAmount ();
		}
	}

	/// <summary>
	/// Holds the same target as MoveToStartPosition but moves linearly without turning, and ends in
	/// SetV2Upa, so the vehicle joins the queue instead of driving through.
	/// </summary>
	void MoveToStartPositionWithoutPath1(){

		if (crashB) {
			return;
		}

		MoveToStartPositiononPath1BoolToChange = GV.VL2MoveFromRed;

		currentVehState = VehState.MoveToStartPositionWithoutPath1;

		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",false);
		hTable.Add ("x", 32.7838f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.linear);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "SetV2Upa");
		
		iTween.MoveTo (gameObject, hTable);
	}

	void MoveToStartPositionWithoutPath2(){

		if (crashB) {
			return;
		}
		
		// Writes the Path2 snapshot, so Update watches this move with the Path2 branch and calls
		// State2Copy when the flag changes.
		MoveToStartPositiononPath2ToChange = GV.VL2MoveFromRed;
		
		currentVehState = VehState.MoveToStartPositionWithoutPath2;
		
		BreakeiTween ();
		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", 32.7838f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.linear);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "SetV2Upb");
		
		iTween.MoveTo (gameObject, hTable);
	}

	/// <summary>
	/// Decides queue placement from which slot this vehicle owns. A vehicle that is neither VL2a
	/// nor VL2b gets no change. Update calls it every frame while a drive-through move runs on red,
	/// so the flag guards stop it from re-issuing a move.
	/// </summary>
	void CheckBeforeSemaforAmount (){
		
		if (crashB) {
			return;
		}
		
		// Set by DecreaseSpeed and cleared only in OnEnable, so once the vehicle is heading for
		// the stop point it is never re-queued.
		if (decreaseBool) {
			return;
		}

		if (MovingTo2ndBool) {
			return;
		}

		if (GV.VL2a == this.gameObject) {

			State1 ();

		} else if (GV.VL2b == this.gameObject) {
			
			F3rdOnlyOneOrSecond();
			
		} 

		
	}

	/// <summary>
	/// At or past the start point x = 32.7838 it goes back to the start point; otherwise
	/// StartSlowing either lets it pass (x &lt;= 19) or stops it at 19.
	/// </summary>
	void State1(){
		
		if (crashB) {
			return;
		}
		
		if (transform.position.x >= 32.7838f) {
			
			MoveToStartPositionCopy ();
			
		} else {
			StartSlowing ();
		}
	}

	/// <summary>
	/// Sets its own state, so the frame-by-frame queue check in Update no longer matches after this
	/// call.
	/// </summary>
	void MoveToStartPositionCopy(){
		
		if (crashB) {
			return;
		}
		
		currentVehState = VehState.MoveToStartPositionCopy;
		
		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",false);
		hTable.Add ("x", 32.7838f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.linear);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "MovingUpAfterFirstOnRed");
		
		iTween.MoveTo (gameObject, hTable);
	}

	/// <summary>
	/// If the VL2a vehicle has reached x &lt;= 19, this vehicle is handled like the front one;
	/// otherwise it queues behind it.
	/// </summary>
	void F3rdOnlyOneOrSecond(){
		
		if (crashB) {
			return;
		}
		
		if (GV.VL2a.transform.position.x <= 19) {
			
			State1();
			
		} else {
		
			State1Copy();
		
		}
		
		
	}
	/// <summary>
	/// Before the start point it claims VL2a at once and moves up; at or past it, it first returns
	/// to the start point and then claims VL2a.
	/// </summary>
	void State1Copy () {
		
		if (crashB) {
			return;
		}
		
		if (transform.position.x >= 32.7838f) {
			
			MoveToStartPositionWithoutPath1 ();
			
		} else {
			SetV2Upa ();
		}
	}

	void MovingUpTo2ndQueue(){
		
		if (crashB) {
			return;
		}
		
		// Blocks CheckBeforeSemaforAmount until this vehicle has stopped or been sent on.
		MovingTo2ndBool = true;
		
		currentVehState = VehState.MovingUpTo2ndQueue;
		
		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",false);
		hTable.Add ("x", 25.5f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "State3");
		
		iTween.MoveTo (gameObject, hTable);

	}

	/// <summary>
	/// Does not change MovingTo2ndBool, unlike the second-place move.
	/// </summary>
	void MovingUpTo3ndQueue (){
		
		if (crashB) {
			return;
		}
		
		currentVehState = VehState.MovingUpTo3ndQueue;
		
		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",false);
		hTable.Add ("x", 32);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "OnRedLightStopped3rd");
		
		iTween.MoveTo (gameObject, hTable);
		
	}

	/// <summary>
	/// Runs when the second-place move ends. If the VL2f vehicle is still at or beyond x = 19, this
	/// one stops; otherwise the way is clear and it checks whether to go on.
	/// </summary>
	void State3(){
		
		if (crashB) {
			return;
		}
		
		if (GV.VL2f.transform.position.x >= 19) {
			OnRedLightStopped2nd ();
		} else {
			CheckIfFinallyStopped20 ();
		}
	}

	void OnRedLightStopped2nd () {
		
		if (crashB) {
			return;
		}
		
		MovingTo2ndBool = false;
		
		currentVehState = VehState.OnRedLightStopped2nd;

		stoppedOnce = true;

		GetComponent<SpeedControll>().PlayHornOnQueue();
		
		
		// speed is taken from vl2speed here before SetSpeed is called, as in OnRedLightStopped3rd.
		speed = GV.vl2speed;
		
		GetComponent<SpeedControll>().SetSpeed(speed);

		// Each stop adds one to the lane's red-light count; the first and second stop points also
		// ask SpeedControll for the next vehicle.
		GV.VehLeft2RedLightCount ++;

		GetComponent<SpeedControll>().CreateNewVL2();

		GetComponent<SpeedControll> ().SetCreatedNext (true);
	}

	/// <summary>
	/// Third place: horn, queue speed and count as in the second place, but no next vehicle is
	/// created and MovingTo2ndBool is left as it is.
	/// </summary>
	void OnRedLightStopped3rd () {
		
		if (crashB) {
			return;
		}
		
		currentVehState = VehState.OnRedLightStopped3rd;

		stoppedOnce = true;

		GetComponent<SpeedControll>().PlayHornOnQueue();
		
		speed = GV.vl2speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		
		GV.VehLeft2RedLightCount ++;
		
		
		
	}


	/// <summary>
	/// Clears the second-queue block before choosing a move. At or before x = 25.5 the decision
	/// depends on VL2f; past it the vehicle drives on at its current speed.
	/// </summary>
	public void CheckIfFinallyStopped20 () {
		
		if (crashB) {
			return;
		}
		
		MovingTo2ndBool = false;
		
		if (gameObject.transform.position.x <= 25.5f) {
			
			
			ShouldSlow () ;
			
			
			
			
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}

	/// <summary>
	/// fromWaiting lets a delayed caller be ignored once the vehicle has left Wait2Sec; Update
	/// passes false, so its call always goes on.
	/// </summary>
	public void CheckIfFinallyStopped24 (bool fromWaiting) {
		
		if (crashB) {
			return;
		}

		
		if(fromWaiting && currentVehState != VehState.Wait2Sec){
			return;
		}
		
		// For example, at x = 32 it goes to ShouldSlowCopy, and at 32.5 straight to
		// MovingUpAfterFirstOnRedCopy2.
		if (gameObject.transform.position.x <= 32f) {

			ShouldSlowCopy () ;


			


		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
	}


	/// <summary>
	/// Drives toward x = 0 at the speed it already has, easing out, then hands over to
	/// ContinueFromMoving.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2 () {
		
		if (crashB) {
			return;
		}
		
		currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
		
		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", 0f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "ContinueFromMoving");
		
		iTween.MoveTo (gameObject, hTable);

	}
		
	/// <summary>
	/// Same path as MovingUpAfterFirstOnRedCopy2, but it picks up the shared vl2speed and eases in,
	/// like a start from standstill.
	/// </summary>
	public void MovingUpAfterFullStopOnRed12 () {
		
		if (crashB) {
			return;
		}
		
		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		
		speed = GV.vl2speed;
		
		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", 0f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeInSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "ContinueFromMoving");
		
		iTween.MoveTo (gameObject, hTable);

	}

	/// <summary>
	/// VL2f at or beyond x = 19 means the front vehicle is still at the stop, so this one starts
	/// from standstill; otherwise it keeps rolling.
	/// </summary>
	void ShouldSlow () {
		
		if (crashB) {
			return;
		}
		
		if (GV.VL2f.transform.position.x >= 19f) {
			MovingUpAfterFullStopOnRed12 ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
		
	}

	void ShouldSlowCopy () {
		
		if (crashB) {
			return;
		}
		
		// Called from Update only when VL2a is below 22.5, which then fails this 23.5 test, so
		// that path always gives MovingUpAfterFirstOnRedCopy2.
		if (GV.VL2a.transform.position.x >= 23.5f) {
			MovingUpAfterFullStopOnRed12 ();
		} else {
			MovingUpAfterFirstOnRedCopy2 ();
		}
		
	}



	/// <summary>
	/// Eases to the second place at the shared speed and sets no oncomplete; the state was already
	/// set to None by Update, so no Update branch acts on this move.
	/// </summary>
	void Wait1Sec(){
		
		if (crashB) {
			return;
		}
		
		GetComponent<SpeedControll>().Wait1SecondF();
		
		speed = GV.vl2speed;
		
		BreakeiTween ();

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",false);
		hTable.Add ("x", 25.5f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.linear);
		hTable.Add ("name", gameObject.name);
		
		iTween.MoveTo (gameObject, hTable);
		
	}

	void Wait1Second(){
		
		if (crashB) {
			return;
		}
		
		GetComponent<SpeedControll>().Wait1Second2F();
		
	}

	void Wait2Seconds(){
		
		if (crashB) {
			return;
		}

		GetComponent<SpeedControll>().Wait2Seconds2F();

	}
	
	/// <summary>
	/// Setting Wait2Sec lets the Update branch for that state watch VL2a and lets
	/// CheckIfFinallyStopped24(true) pass its guard.
	/// </summary>
	void Wait2Sec(){
		
		if (crashB) {
			return;
		}
		
		currentVehState = VehState.Wait2Sec;
		
		GetComponent<SpeedControll>().Wait2SecondsF();
		
		speed = GV.vl2speed;
		
		BreakeiTween ();

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",false);
		hTable.Add ("x", 32f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.linear);
		hTable.Add ("name", gameObject.name);
		
		iTween.MoveTo (gameObject, hTable);
		
	}

	/// <summary>
	/// Path2 counterpart of MoveToStartPositiononPath1: claims VL2b and moves along z before
	/// SetV2Upb sends it to third place.
	/// </summary>
	void MoveToStartPositiononPath2(){

		if (crashB) {
			return;
		}

		GV.VL2b = gameObject;
		
		MoveToStartPositiononPath2ToChange = GV.VL2MoveFromRed;
		
		currentVehState = VehState.MoveToStartPositiononPath2;

		
		
		BreakeiTween ();

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("z", -35);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeInSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "SetV2Upb");
		
		iTween.MoveTo (gameObject, hTable);


	}

	/// <summary>
	/// First move after spawning: eases in toward the start point while turning along the path.
	/// </summary>
	void MoveToStartPosition(){

		if (crashB) {
			return;
		}
		
		BreakeiTween ();


		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", 32.7838f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeInSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "MovingUpAfterFirstOnRed");
		
		iTween.MoveTo (gameObject, hTable);

	}

	/// <summary>
	/// Aims at x = -80. Update watches for x &lt;= 19 and calls StartSlowing, which then picks
	/// MovingUpContinue.
	/// </summary>
	void MovingUpAfterFirstOnRed () {
		
		if (crashB) {
			return;
		}
		
		BreakeiTween ();

		currentVehState = VehState.MovingUpAfterFirstOnRed;

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", -80f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "DestroyF");
		
		iTween.MoveTo (gameObject, hTable);
		
	}

	
	/// <summary>
	/// Acts only in the three drive-through states. Example: at x = 18 it continues through; at x =
	/// 25 it eases to a stop at 19.
	/// </summary>
	public void StartSlowing () {
		
		if (crashB) {
			return;
		}
		
		if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed) {
			
			if (transform.position.x <= 19f) {
				
				MovingUpContinue();
				
			} else {
				
				DecreaseSpeed ();
			}
			
		}
	}

	void DecreaseSpeed () {
		
		if (crashB) {
			return;
		}
		
		// Set before the move so that CheckBeforeSemaforAmount ignores this vehicle from now on.
		decreaseBool = true;
		
		BreakeiTween ();

		currentVehState = VehState.DecreaseSpeed;

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", 19f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "OnRedLightStopped1st");
		
		iTween.MoveTo (gameObject, hTable);
		
	}

	/// <summary>
	/// Front stop: this vehicle becomes VL2f and publishes its speed as vl2speed for the vehicles
	/// queued behind.
	/// </summary>
	void OnRedLightStopped1st () {
		
		if (crashB) {
			return;
		}
		

		currentVehState = VehState.OnRedLightStopped1st;

		stoppedOnce = true;

		GV.VL2f = gameObject;
		
		GV.vl2speed = speed; 
		
		GetComponent<SpeedControll>().SetSpeed(speed);
		
		GV.VehLeft2RedLightCount ++;
		
		GetComponent<SpeedControll>().CreateNewVL2();

		GetComponent<SpeedControll> ().SetCreatedNext (true);


	}

	/// <summary>
	/// The state check prevents a repeated call from restarting the tween and re-running the side
	/// effects below.
	/// </summary>
	void MovingUpContinue () {
		
		if (crashB) {
			return;
		}
		
		if (currentVehState == VehState.MovingUpContinue ) {
			return;
		}

		currentVehState = VehState.MovingUpContinue ;
		
		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", -80f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "MovingToExit");
		
		iTween.MoveTo (gameObject, hTable);

		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();

		// Claiming VL2f while it leaves lets the queue checks read its x to see when the way is
		// clear.
		GV.VL2f = gameObject;
	}

	/// <summary>
	/// End of every path: restores kinematic, disables this lane's vehicle, asks for a new one,
	/// counts the car and fades out.
	/// </summary>
	void DestroyF () {
		
		if (crashB) {
			return;
		}
		
		GetComponent<DisableKinematic>().EnableKin();
		
		GetComponent<SpeedControll>().DisableTruck("L2");

		GetComponent<SpeedControll>().CreateNewVL2();

		GV.AmountCars ++;

		GetComponent<SpeedControll>().TFFadeOut();
		
	}
	
	/// <summary>
	/// Behind x = 19 it first crawls to x = 10 through ContinueFromStop; at or beyond 19 it drives
	/// straight on.
	/// </summary>
	void If_z20 () {

		if (crashB) {
			return;
		}

		GetComponent<DisableKinematic>().DisableKin();

		if (transform.position.x <= 19f) {
			ContinueFromStop ();
		} else {
			ContinueFromMoving ();
		}
		
	}

	/// <summary>
	/// Aims at x = -90, but Update switches to MovingToExit at x &lt;= -55, so the target is never
	/// reached by this move.
	/// </summary>
	void ContinueFromMoving () {

		if (crashB) {
			return;
		}

		GV.VL2f = gameObject;

		GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();

		currentVehState = VehState.ContinueFromMoving;

		BreakeiTween ();

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", -90f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "MovingToExit");
		
		iTween.MoveTo (gameObject, hTable);
		
	}

	/// <summary>
	/// Aims at x = 10, but Update hands over to ContinueFromMoving at x &lt;= 11, before the
	/// ease-in move finishes.
	/// </summary>
	void ContinueFromStop () {

		if (crashB) {
			return;
		}

		GV.VL2f = gameObject;

		GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();

		currentVehState = VehState.ContinueFromStop ;

		BreakeiTween ();

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", 10f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeInSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "ContinueFromMoving");
		
		iTween.MoveTo (gameObject, hTable);
		
	}
	/// <summary>
	/// Moves along z only, to -10, then goes straight to DestroyF.
	/// </summary>
	void ContinueFromStop2 () {
		
		if (crashB) {
			return;
		}
		
		GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();
		
		currentVehState = VehState.ContinueFromStop2 ;
		
		BreakeiTween ();

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("z", -10);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.easeOutSine);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "DestroyF");
		
		iTween.MoveTo (gameObject, hTable);
		
	}

	/// <summary>
	/// Last move: linear to x = -80 at z = 2, ending in DestroyF.
	/// </summary>
	void MovingToExit () {
		
		if (crashB) {
			return;
		}
		
		currentVehState = VehState.MovingToExit;
		
		BreakeiTween ();

		
		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", -80f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.linear);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "DestroyF");
		
		iTween.MoveTo (gameObject, hTable);

		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();


	}

	/// <summary>
	/// Acts only when stopped or stopping at the front place, so the per-frame call from Update
	/// starts one move and then stops matching.
	/// </summary>
	void ContinueMoving () {
		
		if (crashB) {
			return;
		}
		
		if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			If_z20();
		}
	}
	
	// Crash
	
	public void Crash () {
		
		// Set first so that any tween oncomplete or Update already pending returns at once.
		crashB = true;
		
		BreakeiTween ();
		
		GetComponent<DisableKinematic>().EnableKin();
		
		GetComponent<SpeedControll>().DisableTruck("L2");
	}
	
	/// <summary>
	/// Has no crashB guard. It takes its speed from SpeedControll and drives to x = -80; Update
	/// then switches to MovingToExit at x &lt;= -55.
	/// </summary>
	public void StopCollision () {
		
		speed = GetComponent<SpeedControll>().speed;
		
		currentVehState = VehState.StopCollision;
		
		BreakeiTween ();

		Hashtable hTable = new Hashtable();
		
		hTable.Add ("orientToPath",true);
		hTable.Add ("x", -80f);
		hTable.Add ("y", 0.4561939f);
		hTable.Add ("z", 2.955774f);
		hTable.Add ("speed", speed);
		hTable.Add ("easetype", iTween.EaseType.linear);
		hTable.Add ("name", gameObject.name);
		hTable.Add ("oncomplete", "MovingToExit");
		
		iTween.MoveTo (gameObject, hTable);
		
		
	}

	/// <summary>
	/// The first chain handles moving and start states; the second if handles the second and third
	/// stop states. The changes to None make the waits start once.
	/// </summary>
	void Update () {
		
		// Update States
		
		if (crashB) {
			return;
		}
		
		// State 1 Update
		
		if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
			
			if (transform.position.x <= 19) {
				StartSlowing ();
			}
			
		} else if (currentVehState == VehState.StopCollision) {
			
			if (transform.position.x <= -55f) {
				MovingToExit ();
			}
			
		} else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
			
			// A green light sends the front vehicle on through ContinueMoving, whether it has
			// stopped at 19 or is still slowing.
			if (GV.VL2MoveFromRed) {
				ContinueMoving ();
			}
			
		} else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue) {
			
			if (transform.position.x <= -55){
				MovingToExit();
			}
			
		} else if (currentVehState == VehState.ContinueFromStop){
			
			if (transform.position.x <= 11) {
				ContinueFromMoving ();
			}
			
		} else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1) {
			
			// A flag change during a start move sends the vehicle to State2, which either
			// continues it or re-queues it.
			if (GV.VL2MoveFromRed != MoveToStartPositiononPath1BoolToChange){
				MoveToStartPositiononPath1BoolToChange = GV.VL2MoveFromRed;
				State2();
			}
			
		} else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2) {
			
			if (GV.VL2MoveFromRed != MoveToStartPositiononPath2ToChange){
				MoveToStartPositiononPath2ToChange = GV.VL2MoveFromRed;
				State2Copy();
			}

			
		} else if (currentVehState == VehState.MovingUpTo2ndQueue) {
			
			if (GV.VL2MoveFromRed) {
				currentVehState = VehState.None;
				Wait1Sec();
			}
			
		} else if (currentVehState == VehState.MovingUpTo3ndQueue) {
			
			if (GV.VL2MoveFromRed) {
				currentVehState = VehState.None;
				Wait2Sec();
			}
			
		} else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
			
			// On red it re-runs the queue check, which may stop it at 19. On green it waits for x
			// <= 19 and then continues through.
			if (!GV.VL2MoveFromRed) {
				CheckBeforeSemaforAmount();
			} else if (transform.position.x <= 19f){
				StartSlowing();
			}
			
		} else if (currentVehState == VehState.Wait2Sec) {
			
		
			// Waits until the VL2a vehicle is below x = 22.5 before the third vehicle leaves its
			// place.
			if(GV.VL2a.transform.position.x < 22.5f){
				CheckIfFinallyStopped24(false);
			}
			
		}
		
		// Once the light flag is set, each stopped follower hands its wait to SpeedControll.
		if (currentVehState == VehState.OnRedLightStopped2nd) {
			
			if(GV.VL2MoveFromRed){
				currentVehState = VehState.None;
				Wait1Second();
			}
			
		} else if (currentVehState == VehState.OnRedLightStopped3rd){
			

			if(GV.VL2MoveFromRed){
				currentVehState = VehState.None;
				Wait2Seconds ();
			}
			
		}
		
		
		
	}
}
