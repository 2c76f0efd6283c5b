/*
 * Drives one reusable truck along the x axis from about x 32.78 toward x 0 and then round a fixed
 * exit path. It works as an iTween state machine: each move method stops the truck's running
 * tween, records a VehState and starts a MoveTo whose oncomplete names the next method. Update
 * polls the shared GlobalVariables each frame and switches tweens when a position threshold is
 * crossed or the flag changes. It reads mainly the VL1MoveFromRed flag and the x of the cars held
 * in VL1a, VL1b and VL1f. While the flag is false the truck queues at x 19, 25.5 or 32, and the
 * front stopped truck writes its speed to vl1speed for the ones behind it. Crash sets crashB,
 * which makes Update and every guarded method return at once until OnEnable clears it.
 */
using UnityEngine;
using System.Collections;

public class FTLeft1: MonoBehaviour {

	/// <summary>
	/// Set to a random value in OnEnable and passed as iTween's speed on every move; the queue
	/// methods later overwrite it with GV.vl1speed, so a car behind a stopped one moves at that
	/// car's speed.
	/// </summary>
	private float speed = 0f;
	private float multi= 0f;
	private bool 	stoppedOnce;
	public VehState currentVehState= VehState.None;
	private GlobalVariables GV;

	/// <summary>
	/// Update branches on these values; in a state with no branch there, such as None after
	/// Wait1Sec, the running tween finishes with nothing polling the truck.
	/// </summary>
	public enum VehState
	{
		None=0,
		MovingUpAfterFirstOnRed=1,
		DecreaseSpeed=2,
		OnRedLightStopped1st=3,
		ContinueFromMoving=4,
		ContinueFromStop=5,
		ContinueFromStop2=6,
		MovingToExit=7,
		MovingUpContinue=8,
		MoveToStartPositiononPath1=9,
		MoveToStartPositiononPath2=10,
		MoveToStartPositionWithoutPath1=11,
		MoveToStartPositionWithoutPath2=12,
		MovingUpTo2ndQueue=13,
		MovingUpTo3ndQueue=14,
		MovingUpAfterFullStopOnRed12=15,
		MovingUpAfterFirstOnRedCopy2=16,
		Wait2Sec=17,
		OnRedLightStopped2nd=18,
		OnRedLightStopped3rd=19,
		MoveToStartPositionCopy=20,
		StopCollision=21,
	}

	/// <summary>
	/// Snapshot of GV.VL1MoveFromRed taken when a Path1 start move begins; Update compares it with
	/// the live flag, calls State2 only on a change, and stores the new value so each flip is
	/// handled once.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange;
	/// <summary>
	/// True from MovingUpTo2ndQueue until the car stops in second place or CheckIfFinallyStopped20
	/// runs; while it is set, CheckBeforeSemaforAmount ignores the car.
	/// </summary>
	private bool MovingTo2ndBool = false;
	/// <summary>
	/// Path2 counterpart of the snapshot above, checked by the Path2 branch of Update and handled
	/// by State2Copy.
	/// </summary>
	private bool MoveToStartPositiononPath2ToChange;
	/// <summary>
	/// Set when DecreaseSpeed starts the glide to x 19 and cleared only in OnEnable, so a car that
	/// has begun stopping at the front is never re-planned by CheckBeforeSemaforAmount.
	/// </summary>
	private bool decreaseBool;
	private bool crashB;

	void Start(){
	}

	void Awake() { 
		 // Needs a scene object named GlobalVariables carrying that component; if GameObject.Find
		 // returns null, GetComponent throws a NullReferenceException.
		 GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	/// <summary>
	/// Every MoveTo here names its tween after gameObject.name, so this stops the current move
	/// before the next starts; otherwise the old tween would keep running and could fire its
	/// oncomplete into the new state.
	/// </summary>
	public void BreakeiTween(){
		iTween.StopByName (gameObject.name);
	}
	void OnEnable(){
		// The truck is reused, so its flags are reset before any move starts.
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;
		GetComponent<SpeedControll> ().FTFadeIn();
		GetComponent<SpeedControll> ().createdNextToFalse ();

		// The float overload of Random.Range includes both ends, so speed lies in [5, 6].
		speed = Random.Range (5f,6f); 
		GetComponent<SpeedControll> ().SetSpeed (speed);
		// MoveToStartPosition reads the speed field, so the field must be set first.
		MoveToStartPosition ();
	}
	/// <summary>
	/// Records this car as VL1a and snapshots the flag for Update. Only z is given, so iTween keeps
	/// the current x and y; on arrival SetV2Upa sends the car to second place.
	/// </summary>
	private void MoveToStartPositiononPath1()
	{
		if (crashB)
			return;
		GV.VL1a = gameObject;
		MoveToStartPositiononPath1BoolToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath1;
		BreakeiTween ();

		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("z", -35);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upa");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// Registers the car as VL1a, then sends it up to the second-place spot at x 25.5.
	/// </summary>
	private void SetV2Upa(){
		if (crashB)
			return;
		GV.VL1a = gameObject;
		MovingUpTo2ndQueue ();
	}
	/// <summary>
	/// Same for VL1b and the third-place spot at x 32.
	/// </summary>
	private void SetV2Upb(){
		if (crashB)
			return;
		GV.VL1b = gameObject;
		MovingUpTo3ndQueue ();
	}

	/// <summary>
	/// Runs when VL1MoveFromRed flips during a Path1 start move. With the flag true the car goes on
	/// to x 32.7838 and then second place; with it false, CheckBeforeSemaforAmount decides whether
	/// it heads for the front stop instead.
	/// </summary>
	private void State2()
	{
		if (crashB)
			return;

		if (GV.VL2MoveFromRed == true){
			MoveToStartPositionWithoutPath1 ();
		}
		else {  
			CheckBeforeSemaforAmount();
		}

	}
	/// <summary>
	/// Path2 twin of State2; with the flag true the car ends at the third-place spot via SetV2Upb.
	/// </summary>
	private void State2Copy()
	{
		if (crashB)
			return;

		if (GV.VL2MoveFromRed == true){
			MoveToStartPositionWithoutPath2 ();
		}
		else {  
			CheckBeforeSemaforAmount();
		}

	}
	private void MoveToStartPositionWithoutPath1()
	{
		if (crashB)
			return;
		// Refreshes the snapshot so the shared Path1 branch in Update keeps watching for the next
		// flip during this move.
		MoveToStartPositiononPath1BoolToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 32.7838f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upa");
		iTween.MoveTo (gameObject, hash);
	}

	private void MoveToStartPositionWithoutPath2()
	{
		if (crashB)
			return;
		// Stores the flag in the Path2 snapshot, matching the Path2 Update branch this state
		// belongs to.
		MoveToStartPositiononPath2ToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 32.7838f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upb");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// Does nothing while the car is already gliding to x 19 or moving to x 25.5. Otherwise only
	/// the car held in VL1a or VL1b is re-planned; any other car keeps its current move.
	/// </summary>
	private void CheckBeforeSemaforAmount()
	{
		if (crashB)
			return;
		if (decreaseBool || MovingTo2ndBool)
			return;

		if(GV.VL1a == gameObject)
			State1();
		else if (GV.VL1b == gameObject)
			F3rdOnlyOneOrSecond();

	}

	/// <summary>
	/// Cars move toward smaller x. A car still at or behind x 32.7838 first goes to that point; one
	/// already past it goes to StartSlowing, which acts only in the three moving-up states, so at x
	/// 30 while still in MoveToStartPositiononPath1 nothing happens.
	/// </summary>
	private void State1(){
		if (crashB)
			return;

		if (transform.position.x >= 32.7838f)
			MoveToStartPositionCopy ();
		else
			StartSlowing ();
		

	}
	/// <summary>
	/// Keeps the car's orientation (orientToPath false) and takes no flag snapshot, and Update has
	/// no branch for this state, so a flip during the move is not watched.
	/// </summary>
	private void MoveToStartPositionCopy()
	{
		if (crashB)
			return;
		currentVehState = VehState.MoveToStartPositionCopy;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",false);
		hash.Add ("x", 32.7838f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingUpAfterFirstOnRed");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// For the VL1b car: once VL1a is at x 19 or past it, this car is treated as the front one. For
	/// example, VL1a at 18 sends it to State1, and VL1a at 25 sends it to State1Copy.
	/// </summary>
	private void F3rdOnlyOneOrSecond(){
		if (crashB)
			return;
		if (GV.VL1a.transform.position.x <= 19f)
			State1 ();
		else
			State1Copy ();

	}
	/// <summary>
	/// A car still at or behind x 32.7838 takes the linear move there and then goes to second
	/// place; one already past goes straight to second place via SetV2Upa, which also makes it
	/// VL1a.
	/// </summary>
	private void State1Copy(){
		if (crashB)
			return;
		if (transform.position.x >= 32.7838f)
			MoveToStartPositionWithoutPath1 ();
		else
			SetV2Upa ();
	}
	/// <summary>
	/// On arrival State3 decides whether to stop here; if the flag turns true first, Update leaves
	/// this state through Wait1Sec.
	/// </summary>
	private void MovingUpTo2ndQueue()
	{
		if (crashB)
			return;
		MovingTo2ndBool = true;
		currentVehState = VehState.MovingUpTo2ndQueue;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 25.5f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "State3");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// On arrival the car stops via OnRedLightStopped3rd; if the flag turns true first, Update
	/// sends it to Wait2Sec.
	/// </summary>
	private void MovingUpTo3ndQueue()
	{
		if (crashB)
			return;
		currentVehState = VehState.MovingUpTo3ndQueue;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath", true);
		hash.Add ("x", 32);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add ("speed", speed);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "OnRedLightStopped3rd");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// VL1f is the front stopped car; if it is still at or behind x 19, this car takes second
	/// place, otherwise CheckIfFinallyStopped20 lets it move on.
	/// </summary>
	private void State3()
	{
		if (crashB)
			return;
		if (GV.VL1f.transform.position.x >= 19f)
			OnRedLightStopped2nd ();
		else
			CheckIfFinallyStopped20 ();	
	}
	/// <summary>
	/// Clears MovingTo2ndBool so CheckBeforeSemaforAmount may re-plan the car again. Unlike the
	/// third place, it also asks SpeedControll for a new truck.
	/// </summary>
	private void OnRedLightStopped2nd() {
		if (crashB)
			return;
		MovingTo2ndBool = false;
		currentVehState = VehState.OnRedLightStopped2nd;
		stoppedOnce = true;
		GetComponent<SpeedControll>().PlayHornOnQueue();
		speed = GV.vl1speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehLeft1RedLightCount++;
		GetComponent<SpeedControll>().CreateNewVL1();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}
	private void OnRedLightStopped3rd() {
		if (crashB)
			return;
		currentVehState = VehState.OnRedLightStopped3rd;
		stoppedOnce = true;
		GetComponent<SpeedControll>().PlayHornOnQueue();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed = GV.vl1speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehLeft1RedLightCount++;
	}
	/// <summary>
	/// A car at x 25, at or past the second spot, goes to ShouldSlow; a car at x 28 drives straight
	/// on with MovingUpAfterFirstOnRedCopy2.
	/// </summary>
	public void CheckIfFinallyStopped20()
	{
		if (crashB)
			return;
		MovingTo2ndBool = false;
		if (gameObject.transform.position.x <= 25.5f)
			ShouldSlow ();
		else
			MovingUpAfterFirstOnRedCopy2 ();
		
	}
	/// <summary>
	/// With fromWaiting true the call is ignored unless the car is still in Wait2Sec, so a late
	/// call cannot restart a car that has moved on; Update passes false. A car at or past x 32 goes
	/// to ShouldSlowCopy.
	/// </summary>
	public void CheckIfFinallyStopped24(bool fromWaiting)
	{
		if (crashB)
			return;
		if (fromWaiting && currentVehState != VehState.Wait2Sec)
			return;
		if (gameObject.transform.position.x <= 32f)
			ShouldSlowCopy ();
		else
			MovingUpAfterFirstOnRedCopy2 ();

	}
	/// <summary>
	/// Rolling start toward x 0 at the current speed with easeOutSine; ContinueFromMoving runs on
	/// arrival unless Update hands over earlier via StartSlowing or CheckBeforeSemaforAmount.
	/// </summary>
	private void MovingUpAfterFirstOnRedCopy2()
	{
		if (crashB)
			return;
		currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 0f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// Start-from-rest version: it takes GV.vl1speed and uses easeInSine, so the car accelerates
	/// away.
	/// </summary>
	public void MovingUpAfterFullStopOnRed12()
	{
		if (crashB)
			return;
		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		speed = GV.vl1speed;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 0f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "ContinueFromMoving");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// If the front car VL1f is still at or behind x 19, this car starts from rest; otherwise it
	/// keeps rolling.
	/// </summary>
	private void ShouldSlow()
	{
		if (crashB)
			return;
		if (GV.VL1f.transform.position.x >= 19f)
			MovingUpAfterFullStopOnRed12 ();
		else
			MovingUpAfterFirstOnRedCopy2 ();

	}
	/// <summary>
	/// Same choice for the third car, keyed on VL1a: VL1a at 24 gives the start from rest, and VL1a
	/// at 20 the rolling one.
	/// </summary>
	private void ShouldSlowCopy()
	{
		if (crashB)
			return;
		if (GV.VL1a.transform.position.x >= 23.5f)
			MovingUpAfterFullStopOnRed12 ();
		else
			MovingUpAfterFirstOnRedCopy2 ();

	}
	/// <summary>
	/// Sets no state and no oncomplete; Update has already set None, so nothing in this class
	/// advances the car after this move to x 25.5.
	/// </summary>
	private void Wait1Sec()
	{
		if (crashB)
			return;
		GetComponent<SpeedControll>().Wait1SecondF();
		speed = GV.vl1speed;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",false);
		hash.Add ("x", 25.5f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		iTween.MoveTo (gameObject, hash);
	}
	private void Wait1Second()
	{
		if (crashB)
			return;
		GetComponent<SpeedControll>().Wait1Second2F();
	}
	private void Wait2Seconds()
	{
		if (crashB)
			return;
		GetComponent<SpeedControll>().Wait2Seconds2F();
	}
	/// <summary>
	/// Records Wait2Sec so Update polls VL1a each frame, and moves the car to x 32 at the front
	/// car's speed.
	/// </summary>
	private void Wait2Sec()
	{
		if (crashB)
			return;
		currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll>().Wait2SecondsF();
		speed = GV.vl1speed;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",false);
		hash.Add ("x", 32f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		iTween.MoveTo (gameObject, hash);
	}



	/// <summary>
	/// Third-place entry: records VL1b and snapshots the flag into the Path2 field for Update;
	/// SetV2Upb runs on arrival.
	/// </summary>
	private void MoveToStartPositiononPath2()
	{
		if (crashB)
			return;
		GV.VL1b = gameObject;
		MoveToStartPositiononPath2ToChange = GV.VL1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath2;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 32.7838);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "SetV2Upb");
		iTween.MoveTo (gameObject, hash);

	}
	/// <summary>
	/// First move after OnEnable, to x 32.7838; it sets no state itself, and
	/// MovingUpAfterFirstOnRed sets one on arrival.
	/// </summary>
	private void MoveToStartPosition()
	{
		if (crashB)
			return;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 32.7838f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingUpAfterFirstOnRed");
		iTween.MoveTo (gameObject, hash);

	}
	/// <summary>
	/// Aims at x 0, but Update switches to MovingToExit once x &lt;= 19, and BreakeiTween there
	/// drops this tween; DestroyF fires from here only if the tween reaches x 0 first.
	/// </summary>
	private void MovingUpAfterFirstOnRed()
	{
		if (crashB)
			return;
		BreakeiTween ();
		currentVehState = VehState.MovingUpAfterFirstOnRed;
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 0f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add ("looktarget", new Vector3(0f,0.4561939f,2.955774f));
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// Acts only in the three moving-up states. A car at or past x 19 continues; one still behind
	/// it glides to a stop at 19, so x 22 gives DecreaseSpeed.
	/// </summary>
	public void StartSlowing(){
		if (crashB)
			return;
		if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed)
		{
			if(transform.position.x<=19f)
				MovingUpContinue ();
			else
				DecreaseSpeed ();
		}
	}
	private void DecreaseSpeed()
	{
		if (crashB)
			return;
		decreaseBool = true;
		BreakeiTween ();
		currentVehState = VehState.DecreaseSpeed;
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 19f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "OnRedLightStopped1st");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// The front car registers as VL1f and writes its speed to GV.vl1speed, which the cars behind
	/// adopt when they stop or start.
	/// </summary>
	private void OnRedLightStopped1st()
	{
		if (crashB)
			return;
		currentVehState = VehState.OnRedLightStopped1st;
		stoppedOnce = true;
		GV.VL1f = gameObject;
		GV.vl1speed = speed;
		GetComponent<SpeedControll> ().SetSpeed (speed);
		GV.VehLeft1RedLightCount++;
		GetComponent<SpeedControll>().CreateNewVL1();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}
	private void MovingUpContinue()
	{
		if (crashB)
			return;
		// A repeated call is a no-op, so the tween, the SpeedControll call and the VL1f assignment
		// are not redone.
		if (currentVehState == VehState.MovingUpContinue)
			return;
		currentVehState = VehState.MovingUpContinue;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 10f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, hash);
		GetComponent<DisableKinematic> ().DisableKin ();
		GetComponent<SpeedControll>().WaitRandomSecondVeh1LeftF();
		GV.VL1f = gameObject;
	}

	private void DestroyF()
	{
		// Oncomplete for the final moves; it is skipped after Crash, which calls DisableTruck
		// itself.
		if (crashB)
			return;
		GetComponent<DisableKinematic> ().EnableKin ();
		GetComponent<SpeedControll>().DisableTruck("L1");
		GetComponent<SpeedControll>().CreateNewVL1();
		GV.AmountCars++;
		GetComponent<SpeedControll>().TFFadeOut();
	}
	/// <summary>
	/// Chooses the restart for a car stopped at, or gliding to, x 19. At or past 19 it makes a
	/// short move to x 16; still behind 19 it moves to x 10. Both hand over to MovingToExit in
	/// Update.
	/// </summary>
	private void If_z20()
	{
		if (crashB)
			return;
		GetComponent<DisableKinematic> ().DisableKin ();
		if (transform.position.x <= 19f)
			ContinueFromStop (); 
		else
			ContinueFromMoving ();
	}
	private void ContinueFromMoving()
	{
		if (crashB)
			return;
		GV.VL1f = gameObject;
		GetComponent<SpeedControll>().WaitRandomSecondVeh1LeftF();
		currentVehState = VehState.ContinueFromMoving;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 10f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, hash);
	}
	private void ContinueFromStop()
	{
		if (crashB)
			return;
		GV.VL1f = gameObject;
		GetComponent<SpeedControll>().WaitRandomSecondVeh1LeftF();
		currentVehState = VehState.ContinueFromStop;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", 16f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -0.04901218f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeInSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "MovingToExit");
		iTween.MoveTo (gameObject, hash);
	}
	/// <summary>
	/// Straight run to z -55, entered from Update once the exit path has brought z down to -10; it
	/// ends with DestroyF.
	/// </summary>
	private void ContinueFromStop2()
	{
		if (crashB)
			return;
		GetComponent<SpeedControll>().WaitRandomSecondVeh1LeftF();
		currentVehState = VehState.ContinueFromStop2;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", -5.449271);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -55f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.easeOutSine);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// Follows four fixed points round the turn. Update switches to ContinueFromStop2 when z
	/// reaches -10, between the second and third points, so the path is left before its end.
	/// </summary>
	private void MovingToExit()
	{
		if (crashB)
			return;
		currentVehState = VehState.MovingToExit;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("speed",speed);
		hash.Add ("movetopath",true);
		hash.Add ("lookahead",0.01f);
		Vector3[] arr = new Vector3[]{
			new Vector3( 6.009407f, 0.4561939f, -0.1050574f),
			new Vector3( -3.689379f, 0.4561939f, -2.687104f),
			new Vector3( -5.449271f, 0.4561939f, -14.85258f),
			new Vector3( -5.449271f, 0.4561939f, -26.19745f),
		};
		hash.Add("path", arr);
		hash.Add("easetype", iTween.EaseType.easeOutCubic);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, hash);
		GetComponent<DisableKinematic> ().DisableKin ();
	}
	private void ContinueMoving()
	{
		if (crashB)
			return;
		// Only restarts cars in the two front-stop states; others are left alone.
		if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed)
			If_z20 ();
	}
	/// <summary>
	/// Sets crashB before anything else, so Update and all guarded callbacks, including any
	/// oncomplete still pending, return from then on.
	/// </summary>
	public void Crash()
	{
		crashB = true;
		BreakeiTween ();
		GetComponent<DisableKinematic> ().EnableKin ();
		GetComponent<SpeedControll>().DisableTruck("L1");

	}
	/// <summary>
	/// Not guarded by crashB, and reads its speed from SpeedControll instead of the field. It ends
	/// in DestroyF, which returns if the car has crashed.
	/// </summary>
	public void StopCollision()
	{
		speed= GetComponent<SpeedControll>().speed;
		currentVehState = VehState.StopCollision;
		BreakeiTween ();
		Hashtable hash = new Hashtable ();
		hash.Add ("orientToPath",true);
		hash.Add ("x", -4.829149f);
		hash.Add ("y", 0.4561939f);
		hash.Add ("z", -55f);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add ("name", gameObject.name);
		hash.Add ("oncomplete", "DestroyF");
		iTween.MoveTo (gameObject, hash);
	}

	/// <summary>
	/// The else-if chain runs at most one branch per frame; the second-place and third-place stops
	/// are checked after it in a separate if.
	/// </summary>
	void Update()
	{
		if (crashB == true)
			return;
		if (currentVehState == VehState.MovingUpAfterFirstOnRed) 
		{
			if (transform.position.x <= 19f)
				MovingToExit();
		} 
		else if (currentVehState == VehState.MovingToExit)
		{
			if (transform.position.z <= -10f)
				ContinueFromStop2();
		} 
		else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) 
		{
			if (GV.VL1MoveFromRed)
					ContinueMoving ();
		}
		else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue)
		{
			// Handover happens at x 13, before the tween reaches its target of x 10.
			if (transform.position.x <= 13f)
				MovingToExit();
		}
		else if (currentVehState == VehState.ContinueFromStop)
		{
			// Handover happens at x 17, before the tween reaches its target of x 16.
			if (transform.position.x <= 17f)
				MovingToExit ();
		}
		else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1)
		{
			if (GV.VL1MoveFromRed != MoveToStartPositiononPath1BoolToChange)
			{
				MoveToStartPositiononPath1BoolToChange =GV.VL1MoveFromRed;
				State2();	
			}
		}
		else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2)
		{
			if (GV.VL1MoveFromRed != MoveToStartPositiononPath2ToChange)
			{
				MoveToStartPositiononPath2ToChange =GV.VL1MoveFromRed;
				State2Copy();	
			}
		}
		else if (currentVehState == VehState.MovingUpTo2ndQueue) 
		{
			if (GV.VL1MoveFromRed)
			{
				// Setting None before the call stops this branch from firing again next frame.
				currentVehState = VehState.None;
				Wait1Sec();
			}
		}
		else if (currentVehState == VehState.MovingUpTo3ndQueue) 
		{
			if (GV.VL1MoveFromRed)
			{
				currentVehState = VehState.None;
				Wait2Sec();

			}
		}
		else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) 
		{
			// If the flag drops while moving up, the car is re-planned; with the flag still true,
			// it is checked against the stop line once x <= 19.
			if (GV.VL1MoveFromRed == false)
			{
				CheckBeforeSemaforAmount();
			}
			else if (transform.position.x <= 19f)
				StartSlowing ();
		}	
		else if (currentVehState == VehState.Wait2Sec)
		{
			// Waits until the VL1a car has passed x 22.5 before this third car tries to move up.
			if(GV.VL1a.transform.position.x < 22.5f)
				CheckIfFinallyStopped24 (false);
		}

		if (currentVehState == VehState.OnRedLightStopped2nd) 
		{
			if (GV.VL1MoveFromRed) 
			{
				// Setting None first means the wait call runs only once per flag change.
				currentVehState = VehState.None;
				Wait1Second ();

			}
		} 
		else if (currentVehState == VehState.OnRedLightStopped3rd) 
		{
			if (GV.VL1MoveFromRed) 
			{
				currentVehState = VehState.None;
				Wait2Seconds (); 
			}
		}

	}

}
