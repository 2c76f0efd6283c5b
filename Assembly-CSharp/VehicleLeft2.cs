/*
 * Moves one car along the x axis from its spawn point, through a queue at a stop line, to an exit,
 * using a chain of iTween MoveTo tweens in which each tween's oncomplete names the next method.
 * Update polls the shared GlobalVariables each frame: the go flag VL2MoveFromRed, the queue count
 * VehLeft2RedLightCount, and the VL2f, VL2a and VL2b car references. When one of these changes,
 * Update cancels the current tween and starts another. OnEnable resets the car on each reuse and
 * picks its first route from the queue count. The run ends in DestroyF, which hands the object
 * back to the spawn manager and deactivates it.
 */
using UnityEngine;
using System.Collections;

public class VehicleLeft2 : MonoBehaviour {

	/// <summary>
	/// Tween speed. OnEnable sets it to a random 5–8 times the SpeedControll multiplier. Queued
	/// cars later replace it with GV.vl2speed, and StopCollision replaces it with SpeedControll's
	/// speed.
	/// </summary>
	private float speed;
	private float multi;
	private bool stoppedOnce;
  /// <summary>
  /// Update picks its polling branch from currentVehState. Callers set None just before starting a
  /// wait, because no Update branch handles None, so that branch stops firing.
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
	};
  public VehState currentVehState = VehState.None;
  private GlobalVariables GV;
  /// <summary>
  /// Copy of GV.VL2MoveFromRed taken when a slot-1 start move begins. Update compares it with the
  /// live flag to catch a change and then calls State2.
  /// </summary>
  private bool MoveToStartPositiononPath1BoolToChange;
  /// <summary>
  /// True while the car moves up to the x = 25.5 slot. While set, CheckBeforeSemaforAmount does
  /// nothing.
  /// </summary>
  private bool MovingTo2ndBool;
  private bool MoveToStartPositiononPath2ToChange;
  /// <summary>
  /// Set by DecreaseSpeed and cleared only in OnEnable, so after a deceleration
  /// CheckBeforeSemaforAmount stays inert for the rest of the run.
  /// </summary>
  private bool decreaseBool;
  /// <summary>
  /// Crash flag. Nearly every method returns at once while it is set. OnEnable clears it.
  /// </summary>
  private bool crashB;

	// Use this for initialization
	void Start () {

  }

  void Awake(){
    // Awake runs before OnEnable, so GV is already set when OnEnable's switch reads the queue
    // count.
    GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
  }

  public void BreakeiTween(){
    // Every MoveTo here is named after this gameObject, so this call cancels whatever motion the
    // car has before a new tween starts.
    iTween.StopByName(gameObject.name);
  }

  /// <summary>
  /// The object is pooled and reactivated, so each flag and state must be reset here rather than
  /// once at startup.
  /// </summary>
  void OnEnable(){
    crashB = false;
    decreaseBool = false;
    MovingTo2ndBool = false;
    currentVehState = VehState.None;
    BreakeiTween();
    // Random.Range on floats gives a value from 5 to 8. For example, 6 with a multiplier of 1.5
    // gives a speed of 9.
    speed = Random.Range(5f, 8f);
    gameObject.tag = "VL2";
    GetComponent<SpeedControll>().createdNextToFalse();
    // Faces the car toward negative x. Every tween target below has a lower x than the spawn x of
    // 65.
    transform.eulerAngles = new Vector3 (0, -90, 0);
    transform.localPosition = new Vector3(65f, 0.456194f, 4.52894f);
    GetComponent<SpeedControll>().SetFurtherPosition();
    GetComponent<DisableKinematic>().EnableKin();
    GetComponent<SpeedControll>().SetCarMultiplyer();
    multi = GetComponent<SpeedControll>().carSpeedMultiplyer;
    speed=speed *multi;
    GetComponent<SpeedControll>().SetSpeed(speed);
    // A count of 0 means no queue, so the car drives through. A count of 1 or 2 claims the VL2a or
    // VL2b slot and heads to x = 32.7838. Any other count matches no case, so the car stays in
    // None with no tween.
    switch (GV.VehLeft2RedLightCount){
      case 0:
        MovingUpAfterFirstOnRed();
      break;
      case 1:
        GV.VL2a = gameObject;
        MoveToStartPositionWithoutPath1();
      break;
      case 2:
        GV.VL2b = gameObject;
        MoveToStartPositionWithoutPath2();
        break;
    }
  }

  /// <summary>
  /// Passes only z, so iTween keeps x and y and moves the car to z = -35. It then arrives in
  /// SetV2Upa like the slot-1 straight move.
  /// </summary>
  void MoveToStartPositiononPath1(){
    if(crashB){return;}GV.VL2a = gameObject;
    MoveToStartPositiononPath1BoolToChange = GV.VL2MoveFromRed;
    currentVehState = VehState.MoveToStartPositiononPath1;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("z",-35);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeInSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","SetV2Upa");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Claims the VL2a slot, then moves up to the x = 25.5 queue position.
  /// </summary>
  void SetV2Upa(){
    if(crashB){return;}GV.VL2a = gameObject;
    MovingUpTo2ndQueue();
  }

  /// <summary>
  /// Claims the VL2b slot, then moves up to the x = 32 queue position.
  /// </summary>
  void SetV2Upb(){
    if(crashB){return;}GV.VL2b = gameObject;
    MovingUpTo3ndQueue();
  }

  /// <summary>
  /// Update calls this when the go flag flips during a slot-1 start move. On go, the start tween
  /// restarts and takes a fresh flag copy. On stop, the car re-checks its place in the queue.
  /// </summary>
  void State2(){
    if(crashB){return;}
    if(GV.VL2MoveFromRed)
    {
      MoveToStartPositionWithoutPath1();
    }
    else if(!GV.VL2MoveFromRed){CheckBeforeSemaforAmount();}
  }
  void State2Copy(){
    if(crashB){return;}
    if(GV.VL2MoveFromRed)
    {
      MoveToStartPositionWithoutPath2();
    }
    else if(!GV.VL2MoveFromRed){CheckBeforeSemaforAmount();}
  }

  /// <summary>
  /// Slot-1 start move to x = 32.7838, the same x that State1 and State1Copy use as their
  /// threshold. On arrival it continues in SetV2Upa.
  /// </summary>
  void MoveToStartPositionWithoutPath1(){
    if(crashB){return;}
    MoveToStartPositiononPath1BoolToChange = GV.VL2MoveFromRed;
    currentVehState = VehState.MoveToStartPositionWithoutPath1;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", false);
    iTween_Hashtable.Add ("x", 32.78380f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.linear);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","SetV2Upa");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Same target as the slot-1 move, but it turns along the path and continues in SetV2Upb, the
  /// third queue position.
  /// </summary>
  void MoveToStartPositionWithoutPath2(){
    if(crashB){return;}
    MoveToStartPositiononPath2ToChange = GV.VL2MoveFromRed;
    currentVehState = VehState.MoveToStartPositionWithoutPath2;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x", 32.78380f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.linear);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","SetV2Upb");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Chooses a path by which shared slot this car holds. If the car holds neither VL2a nor VL2b,
  /// nothing happens.
  /// </summary>
  void CheckBeforeSemaforAmount(){
    if(crashB){return;}
    if(decreaseBool || MovingTo2ndBool){//something going on
      return;
    }
    if(GV.VL2a == gameObject){//1st still on road from last...
      State1();
    }
    else if(GV.VL2b == gameObject){//2 in the middle
      F3rdOnlyOneOrSecond();
    }
  }

  /// <summary>
  /// The car moves toward lower x, so x ≥ 32.7838 means it has not reached the start point yet and
  /// must be brought there first. Otherwise StartSlowing decides, and it acts only in the three
  /// moving-up states.
  /// </summary>
  void State1(){
    if(crashB){return;}
    if(transform.position.x >= 32.78380f){
      MoveToStartPositionCopy();
    }
    else{
      StartSlowing();
    }
  }

  /// <summary>
  /// Takes the car to the start point, then drives it straight through as a car with no queue.
  /// </summary>
  void MoveToStartPositionCopy(){
    if(crashB){return;}
    currentVehState = VehState.MoveToStartPositionCopy;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", false);
    iTween_Hashtable.Add ("x", 32.78380f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.linear);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","MovingUpAfterFirstOnRed");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Reads VL2a's position, so VL2a must be set. For example, VL2a at x = 18 gives State1, and at x
  /// = 24 gives State1Copy.
  /// </summary>
  void F3rdOnlyOneOrSecond(){
    if(crashB){return;}
    if(GV.VL2a.transform.position.x <=19){//2nd in stop
      State1();
    }
    else{//2nd in the move
      State1Copy();
    }
  }

  /// <summary>
  /// Behind the start point, the car restarts the slot-1 move. Otherwise it claims VL2a and moves
  /// up to x = 25.5.
  /// </summary>
  void State1Copy(){//we are 3
    if(crashB){return;}
    if(transform.position.x >= 32.78380f){
      MoveToStartPositionWithoutPath1();
    }
    else{
      SetV2Upa();
    }
  }

  /// <summary>
  /// MovingTo2ndBool stays true until State3's path clears it in OnRedLightStopped2nd or
  /// CheckIfFinallyStopped20.
  /// </summary>
  void MovingUpTo2ndQueue(){
    if(crashB){return;}
    MovingTo2ndBool = true;
    currentVehState = VehState.MovingUpTo2ndQueue;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", false);
    iTween_Hashtable.Add ("x",25.5f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","State3");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Goes to x = 32 without setting MovingTo2ndBool. On arrival the car becomes the third stopped
  /// car.
  /// </summary>
  void MovingUpTo3ndQueue(){
    if(crashB){return;}
    currentVehState = VehState.MovingUpTo3ndQueue;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", false);
    iTween_Hashtable.Add ("x",32);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","OnRedLightStopped3rd");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Reads VL2f, the front car. If the front car is at x ≥ 19 it has not crossed, so this car stops
  /// second. Otherwise this car checks whether it still needs to close the gap.
  /// </summary>
  void State3(){
    if(crashB){return;}
    if(GV.VL2f.transform.position.x >= 19f){//you are 2nd in queue
      OnRedLightStopped2nd();
    }
    else{
      CheckIfFinallyStopped20();
    }
  }

  /// <summary>
  /// Takes the shared speed that the first stopped car published. It raises the queue count so the
  /// next spawn takes the next OnEnable case, and asks SpeedControll for a new car.
  /// </summary>
  void OnRedLightStopped2nd(){
    if(crashB){return;}
    MovingTo2ndBool = false;
    currentVehState = VehState.OnRedLightStopped2nd;
    stoppedOnce = true;
    GetComponent<SpeedControll>().PlayHornOnQueue();
    speed = GV.vl2speed;
    GetComponent<SpeedControll>().SetSpeed(speed);
    GV.VehLeft2RedLightCount++;
    GetComponent<SpeedControll>().CreateNewVL2();
    GetComponent<SpeedControll>().SetCreatedNext(true);
  }

  /// <summary>
  /// Like the second stop, it raises the queue count, but it requests no further car.
  /// </summary>
  void OnRedLightStopped3rd(){
    if(crashB){return;}
    currentVehState = VehState.OnRedLightStopped3rd;
    stoppedOnce = true;
    GetComponent<SpeedControll>().PlayHornOnQueue();
    speed = GV.vl2speed;
    GetComponent<SpeedControll>().SetSpeed(speed);
    GV.VehLeft2RedLightCount++;
  }

  /// <summary>
  /// Clears the move-up flag. At x ≤ 25.5 the slot is reached, so ShouldSlow checks the front car.
  /// Past it, the car keeps moving to x = 0.
  /// </summary>
  public void CheckIfFinallyStopped20(){
    if(crashB){return;}
    MovingTo2ndBool = false;
    if(gameObject.transform.position.x <= 25.5){
      ShouldSlow();
    }
    else{
      MovingUpAfterFirstOnRedCopy2();
    }
  }

  /// <summary>
  /// A call with fromWaiting true is ignored once the car has left Wait2Sec. Update passes false.
  /// At x ≤ 32 the car compares itself with VL2a; behind that, it moves on.
  /// </summary>
  public void CheckIfFinallyStopped24(bool fromWaiting){
    if(crashB){return;}
    if(fromWaiting && currentVehState != VehState.Wait2Sec){return;}
    if(gameObject.transform.position.x <= 32){
      ShouldSlowCopy();
    }
    else{
      MovingUpAfterFirstOnRedCopy2();
    }
  }

  /// <summary>
  /// Eases out toward x = 0, then continues in ContinueFromMoving. Update can cut in earlier once x
  /// ≤ 19 or the flag turns to stop.
  /// </summary>
  void MovingUpAfterFirstOnRedCopy2(){
    if(crashB){return;}
    currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",0f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","ContinueFromMoving");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Restart from standstill at the shared queue speed. easeInSine makes the tween start slowly.
  /// </summary>
  public void MovingUpAfterFullStopOnRed12(){
    if(crashB){return;}
    currentVehState = VehState.MovingUpAfterFullStopOnRed12;
    speed = GV.vl2speed;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",0f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeInSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","ContinueFromMoving");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// If the front car is still at x ≥ 19, this car starts from a full stop. Otherwise it continues
  /// as a moving car.
  /// </summary>
  void ShouldSlow(){
    if(crashB){return;}
    if(GV.VL2f.transform.position.x >= 19f){
      MovingUpAfterFullStopOnRed12();
    }
    else{
      MovingUpAfterFirstOnRedCopy2();
    }
  }

  /// <summary>
  /// Same choice as ShouldSlow, but it tests VL2a against 23.5 instead of VL2f against 19.
  /// </summary>
  void ShouldSlowCopy(){
    if(crashB){return;}
    if(GV.VL2a.transform.position.x >= 23.5f){
      MovingUpAfterFullStopOnRed12();
    }
    else{
        MovingUpAfterFirstOnRedCopy2();
    }
  }

  /// <summary>
  /// This tween has no oncomplete, and the caller set the state to None. Nothing in this class
  /// resumes the car after it.
  /// </summary>
  void Wait1Sec(){
    if(crashB){return;}
    GetComponent<SpeedControll>().Wait1SecondF();
    speed = GV.vl2speed;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", false);
    iTween_Hashtable.Add ("x",25.5f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.linear);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Delegates the second-slot wait to SpeedControll with no tween.
  /// </summary>
  void Wait1Second(){
    if(crashB){return;}
    GetComponent<SpeedControll>().Wait1Second2F();
  }
  /// <summary>
  /// Delegates the third-slot wait to SpeedControll with no tween.
  /// </summary>
  void Wait2Seconds(){
    if(crashB){return;}
    GetComponent<SpeedControll>().Wait2Seconds2F();
  }

  /// <summary>
  /// Sets Wait2Sec so that Update polls VL2a and calls CheckIfFinallyStopped24 once VL2a is below x
  /// = 22.5.
  /// </summary>
  void Wait2Sec(){
    if(crashB){return;}
    currentVehState = VehState.Wait2Sec;
    GetComponent<SpeedControll>().Wait2SecondsF();
    speed = GV.vl2speed;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", false);
    iTween_Hashtable.Add ("x",32.0f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.linear);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Variant of the slot-2 start that moves along z only, to z = -35, and then continues in
  /// SetV2Upb.
  /// </summary>
  void MoveToStartPositiononPath2(){
    if(crashB){return;}GV.VL2b = gameObject;
    MoveToStartPositiononPath2ToChange = GV.VL2MoveFromRed;
    currentVehState = VehState.MoveToStartPositiononPath2;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("z",-35);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeInSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","SetV2Upb");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Moves along z to -35 and then drives through, without changing currentVehState.
  /// </summary>
  void MoveToStartPosition(){
    if(crashB){return;}
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("z",-35);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeInSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","MovingUpAfterFirstOnRed");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

	/// <summary>
	/// The tween aims for x = 0 and then DestroyF. Starting from x ≥ 32 and heading lower, the car
	/// passes x = 19 first. There Update calls StartSlowing, which switches it to MovingUpContinue,
	/// so this oncomplete is normally replaced.
	/// </summary>
	void MovingUpAfterFirstOnRed(){
    if(crashB){return;}
    BreakeiTween();
    currentVehState = VehState.MovingUpAfterFirstOnRed;
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",0f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("looktarget", new Vector3(0, 0.4561939f, 2.955774f));
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","DestroyF");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Acts only in the three moving-up states. At x ≤ 19 the car has passed the stop line and keeps
  /// going. Otherwise it decelerates to 19; for example, x = 25 gives DecreaseSpeed.
  /// </summary>
  public void StartSlowing(){
    if(crashB){return;}
    if(currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed){
      if(transform.position.x <= 19f){
        MovingUpContinue();
      }
      else{
        DecreaseSpeed();
      }
    }
  }

	/// <summary>
	/// Eases out to x = 19 and stops there as the first car. decreaseBool then blocks further queue
	/// checks.
	/// </summary>
	void DecreaseSpeed(){
    if(crashB){return;}
    decreaseBool = true;
    BreakeiTween();
    currentVehState = VehState.DecreaseSpeed;
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",19f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","OnRedLightStopped1st");
    iTween.MoveTo (gameObject,iTween_Hashtable);
	}

  /// <summary>
  /// The first stopped car becomes VL2f and publishes its speed as vl2speed, which the queued cars
  /// adopt. It also raises the count and requests the next car.
  /// </summary>
  void OnRedLightStopped1st(){
    if(crashB){return;}
    currentVehState = VehState.OnRedLightStopped1st;
    stoppedOnce = true;
    GV.VL2f = gameObject;
    GV.vl2speed = speed;
    GetComponent<SpeedControll>().SetSpeed(speed);
    GV.VehLeft2RedLightCount++;
    GetComponent<SpeedControll>().CreateNewVL2();
    GetComponent<SpeedControll>().SetCreatedNext(true);
  }

  void MovingUpContinue(){
    if(crashB){return;}
    // Returns early so a repeat call does not restart the tween or repeat the side effects below.
    if(currentVehState == VehState.MovingUpContinue){return;}
    currentVehState = VehState.MovingUpContinue;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",-80f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","MovingToExit");
    iTween.MoveTo (gameObject,iTween_Hashtable);
    // These run after the tween has started. Kinematics are turned off, and the car registers as
    // the front car VL2f.
    GetComponent<DisableKinematic>().DisableKin();
    GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();
    GV.VL2f = gameObject;
  }

  /// <summary>
  /// End of the route. Counters are updated and the first child is destroyed. The object goes back
  /// to SpawnManager's list and is deactivated, so its next activation runs OnEnable again.
  /// </summary>
  void DestroyF(){
    if(crashB){return;}
    GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();
    GV.SpawnedLeft2--;
    GV.AmountCars++;
    Destroy (transform.GetChild(0).gameObject);

    GameObject.Find("SpawnManager").GetComponent<WaitRandomSeconds>().AddToLeft2sArray(gameObject);
    gameObject.SetActive(false);
  }

  /// <summary>
  /// At x ≤ 19 the car starts from the line toward x = 10. Otherwise it is still moving and heads
  /// straight for the exit.
  /// </summary>
  void If_z20(){
    if(crashB){return;}
    GetComponent<DisableKinematic>().DisableKin();
    if(transform.position.x <= 19f){
      ContinueFromStop();
    }
    else{
      ContinueFromMoving();
    }
  }

  /// <summary>
  /// Aims for x = -90, but Update switches to MovingToExit once x ≤ -55.
  /// </summary>
  void ContinueFromMoving(){
    if(crashB){return;}
    GV.VL2f = gameObject;
    GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();
    currentVehState = VehState.ContinueFromMoving;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",-90f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","MovingToExit");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Eases in toward x = 10, but Update switches to ContinueFromMoving at x ≤ 11, before the ease
  /// finishes.
  /// </summary>
  void ContinueFromStop(){
    if(crashB){return;}
    GV.VL2f = gameObject;
    GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();
    currentVehState = VehState.ContinueFromStop;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",10f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeInSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","ContinueFromMoving");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Moves along z to -10, then ends the run.
  /// </summary>
  void ContinueFromStop2(){
    if(crashB){return;}
    GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();
    currentVehState = VehState.ContinueFromStop2;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("z",-10);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.easeOutSine);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","DestroyF");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

  /// <summary>
  /// Final leg, linear to x = -80. Its z of 2.0 differs from the 2.955774 used elsewhere, so the
  /// car also shifts sideways.
  /// </summary>
  void MovingToExit(){
    if(crashB){return;}
    currentVehState = VehState.MovingToExit;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",-80.0f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.0f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.linear);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","DestroyF");
    iTween.MoveTo (gameObject,iTween_Hashtable);
    GetComponent<DisableKinematic>().DisableKin();
    GetComponent<SpeedControll>().WaitRandomSecondVeh2LeftF();
  }

  /// <summary>
  /// Only the first stopped car, or one still decelerating to x = 19, resumes from here.
  /// </summary>
  void ContinueMoving(){
    if(crashB){return;}
    if(currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed){
      If_z20();
    }
  }

  /// <summary>
  /// The flag persists until OnEnable. Cancelling the tween leaves the car where it is.
  /// </summary>
  public void Crash(){
    crashB = true;
    BreakeiTween();
  }

  /// <summary>
  /// Does not check crashB. It adopts SpeedControll's current speed and heads for x = -80; Update
  /// calls MovingToExit at x ≤ -55.
  /// </summary>
  public void StopCollision(){
    speed = GetComponent<SpeedControll>().speed;
    currentVehState = VehState.StopCollision;
    BreakeiTween();
    Hashtable iTween_Hashtable = new Hashtable();
    iTween_Hashtable.Add ("orientToPath", true);
    iTween_Hashtable.Add ("x",-80.0f);
    iTween_Hashtable.Add ("y", 0.4561939f);
    iTween_Hashtable.Add ("z", 2.955774f);
    iTween_Hashtable.Add ("speed",speed);
    iTween_Hashtable.Add ("easetype",iTween.EaseType.linear);
    iTween_Hashtable.Add ("name", gameObject.name);
    iTween_Hashtable.Add ("oncomplete","MovingToExit");
    iTween.MoveTo (gameObject,iTween_Hashtable);
  }

	// Update is called once per frame
	void Update () {
    if(crashB){return;}
    if(currentVehState == VehState.MovingUpAfterFirstOnRed){
      // A through-driving car hands off at the stop line. StartSlowing then picks MovingUpContinue
      // because x ≤ 19.
      if(transform.position.x <= 19f){
        StartSlowing();
      }
    }
    else if(currentVehState == VehState.StopCollision){
      if(transform.position.x <= -55f){
        MovingToExit();
      }
		}
    else if(currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed){
      // The go flag releases the first car from its stop or its deceleration.
      if(GV.VL2MoveFromRed){
        ContinueMoving();
      }
    }
    else if(currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue){
      if(transform.position.x <= -55f){
        MovingToExit();
      }
    }
    else if(currentVehState == VehState.ContinueFromStop){
      if(transform.position.x <= 11f){
        ContinueFromMoving();
      }
		}
    else if(currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1){
      // Acts only on a change of the flag. The copy is updated first, so State2 runs once per
      // change.
      if(GV.VL2MoveFromRed != MoveToStartPositiononPath1BoolToChange){
        MoveToStartPositiononPath1BoolToChange = GV.VL2MoveFromRed;
        State2();
      }
    }
    else if(currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2){
      if(GV.VL2MoveFromRed != MoveToStartPositiononPath2ToChange){
        MoveToStartPositiononPath2ToChange = GV.VL2MoveFromRed;
        State2Copy();
      }
    }
    else if(currentVehState == VehState.MovingUpTo2ndQueue){
      if(GV.VL2MoveFromRed){
        // The state is set to None before the wait so that this branch cannot fire on the next
        // frame.
        currentVehState = VehState.None;
        Wait1Sec();
      }
    }
    else if(currentVehState == VehState.MovingUpTo3ndQueue){
      if(GV.VL2MoveFromRed){
        currentVehState = VehState.None;
        Wait2Sec();
      }
    }
    else if(currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2){
      // If the flag turns to stop while the car moves up, it re-checks its place in the queue. If
      // it stays on go, the car hands off at x ≤ 19.
      if(!GV.VL2MoveFromRed){CheckBeforeSemaforAmount();}
      else if(transform.position.x <= 19f){
        StartSlowing();
      }
    }
    else if(currentVehState == VehState.Wait2Sec){
      // Waits until the slot-1 car has passed x = 22.5 before re-checking this car's own position.
      if(GV.VL2a.transform.position.x < 22.5f){
        CheckIfFinallyStopped24(false);
      }
    }
    // This chain is separate from the one above and runs every frame after it. It handles only the
    // second and third stopped states, which the first chain does not test.
    if(currentVehState == VehState.OnRedLightStopped2nd){
      if(GV.VL2MoveFromRed){
        currentVehState = VehState.None;
        Wait1Second();
      }
    }
    else if(currentVehState == VehState.OnRedLightStopped3rd){
      if(GV.VL2MoveFromRed){
        currentVehState = VehState.None;
        Wait2Seconds();
      }
    }
	}
}
