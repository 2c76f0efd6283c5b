/*
 * Drives one reusable truck toward a traffic light on the right approach, as a state machine built
 * from chained iTween moves. Most move methods stop the car's named tween, record a new VehState
 * and start a tween whose oncomplete names the next step. Update watches position and the shared
 * light flag GV.VR2MoveFromRed, either to cut a move short or to release a waiting car. Queue
 * places are shared through GlobalVariables: VR2f is taken by a car that stops at or drives on
 * past x = -19, and VR2a and VR2b by cars heading for the second and third places. vr2speed
 * carries the front car's speed back to the cars behind it. SpeedControll handles speed, horn,
 * fades, timed waits and spawning, and Crash freezes the car through crashB until it is enabled
 * again.
 */
using System.Collections;
using UnityEngine;

public class FTRight1 : MonoBehaviour {

  /// <summary>
  /// Tween speed used by every move. OnEnable picks a value from 5 to 6, and the stopping and
  /// release steps replace it with GV.vr2speed so that a queue moves off at the front car's pace.
  /// </summary>
  private float speed;
  private float multi;
  private bool stoppedOnce;

  /// <summary>
  /// Update dispatches on this each frame. StartSlowing, ContinueMoving, MovingUpContinue and
  /// CheckIfFinallyStopped24 also test it, so calls that arrive in the wrong phase are ignored.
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
    StopCollision,
    Wait1Sec
  }

  private GlobalVariables GV;
  /// <summary>
  /// Light flag value last acted on during the second-place approach. Update compares it with
  /// GV.VR2MoveFromRed and calls State2 only when the flag has flipped.
  /// </summary>
  private bool MoveToStartPositiononPath1BoolToChange;
  /// <summary>
  /// True from MovingUpTo2ndQueue until OnRedLightStopped2nd or CheckIfFinallyStopped20. While it
  /// is set, CheckBeforeSemaforAmount returns at once, so the move to second place is not replaced.
  /// </summary>
  private bool MovingTo2ndBool;
  /// <summary>
  /// Same role as the first-path flag, for the third-place approach read by Update before
  /// State2Copy.
  /// </summary>
  private bool MoveToStartPositiononPath2ToChange;
  /// <summary>
  /// Set by DecreaseSpeed and cleared only in OnEnable, so once a car has braked for the line,
  /// CheckBeforeSemaforAmount ignores it for the rest of the trip.
  /// </summary>
  private bool decreaseBool;
  /// <summary>
  /// Set by Crash. Most steps and Update return early while it is true, so a pending oncomplete
  /// cannot restart a crashed car.
  /// </summary>
  private bool crashB;

  void Start() {

  }

  void Awake() {
    // Unity runs Awake before OnEnable, so GV is already set when OnEnable starts the first move.
    GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
  }

  public void BreakeiTween() {
    // Each move method calls this first, so the new tween replaces the running one instead of
    // running alongside it.
    iTween.StopByName(gameObject.name);
  }

  void OnEnable() {
    // The truck is reused, so its flags are reset before any move starts.
    crashB = false;
    decreaseBool = false;
    MovingTo2ndBool = false;
    // Speed is picked before MoveToStartPosition because that tween reads the field when its
    // hashtable is built, and SpeedControll is given the same value.
    GetComponent<SpeedControll>().FTFadeIn();
    GetComponent<SpeedControll>().createdNextToFalse();
    speed = Random.Range(5f, 6f);
    GetComponent<SpeedControll>().SetSpeed(speed);

    MoveToStartPosition();
  }

  private void MoveToStartPositiononPath1() {
    if (crashB) { return; }
    // Claims the second-place slot as soon as this approach starts, before the tween ends.
    GV.VR2a = gameObject;

    // Stores the flag at the start of the move so Update can tell when the light changes during
    // it.
    MoveToStartPositiononPath1BoolToChange = GV.VR2MoveFromRed;
    currentVehState = VehState.MoveToStartPositiononPath1;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    // Only z is given, so iTween keeps the current x and y and only shifts the car to z = -35.
    hash.Add("z", -35);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeInSine);
    hash.Add("name", gameObject.name);
    // iTween calls the named method on this object by SendMessage, which reaches private methods
    // too; renaming any method used this way breaks the chain without an error.
    hash.Add("oncomplete", "SetV2Upa");
    iTween.MoveTo(gameObject, hash);
  }

  /// <summary>
  /// Reached as an oncomplete or from State1Copy. It claims VR2a again before moving up to x =
  /// -25.5.
  /// </summary>
  private void SetV2Upa() {
    if (crashB) { return; }
    GV.VR2a = gameObject;

    MovingUpTo2ndQueue();
  }

  /// <summary>
  /// Third-place counterpart: it claims VR2b and moves up to x = -32.
  /// </summary>
  private void SetV2Upb() {
    if (crashB) { return; }
    GV.VR2b = gameObject;

    MovingUpTo3ndQueue();
  }

  /// <summary>
  /// Update calls this when the light flips during the first-path approach. On green the car drives
  /// straight to the start point at x = -32.7838; on red, CheckBeforeSemaforAmount picks its place.
  /// </summary>
  private void State2() {
    if (crashB) { return; }
    if (GV.VR2MoveFromRed) {
      MoveToStartPositionWithoutPath1();
    }
    else {
      CheckBeforeSemaforAmount();
    }
  }

  /// <summary>
  /// Same decision for the third-place approach, except that the straight move ends in SetV2Upb
  /// rather than SetV2Upa.
  /// </summary>
  private void State2Copy() {
    if (crashB) { return; }
    if (GV.VR2MoveFromRed) {
      MoveToStartPositionWithoutPath2();
    }
    else {
      CheckBeforeSemaforAmount();
    }
  }

  void MoveToStartPositionWithoutPath1() {
    if (crashB) { return; }
    // Refreshes the remembered flag, because the new state is also one that Update watches for
    // flag changes.
    MoveToStartPositiononPath1BoolToChange = GV.VR2MoveFromRed;
    currentVehState = VehState.MoveToStartPositionWithoutPath1;

    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", false);
    hash.Add("x", -32.7838f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.linear);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "SetV2Upa");
    iTween.MoveTo(gameObject, hash);
  }

  void MoveToStartPositionWithoutPath2() {
    if (crashB) { return; }
    MoveToStartPositiononPath2ToChange = GV.VR2MoveFromRed;
    currentVehState = VehState.MoveToStartPositionWithoutPath2;

    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", -32.7838f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.linear);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "SetV2Upb");
    iTween.MoveTo(gameObject, hash);
  }

  /// <summary>
  /// Chooses by queue slot. The VR2a car goes to State1, the VR2b car goes to F3rdOnlyOneOrSecond,
  /// and a car holding neither slot does nothing.
  /// </summary>
  private void CheckBeforeSemaforAmount() {
    if (crashB) { return; }
    if ((decreaseBool) || (MovingTo2ndBool)) { return; }

    if (GV.VR2a == gameObject) {
      State1();
    }
    else if (GV.VR2b == gameObject) {
      F3rdOnlyOneOrSecond();
    }
  }

  private void State1() {
    if (crashB) { return; }
    // x <= -32.7838 means the car has not reached the start point yet, so it drives there and then
    // makes the full run. Otherwise it is already in the lane and StartSlowing decides.
    if (transform.position.x <= -32.7838f) {
      MoveToStartPositionCopy();
    }
    else {
      StartSlowing();
    }
  }

  /// <summary>
  /// Straight move to the start point, chaining into MovingUpAfterFirstOnRed, the same run a
  /// freshly enabled car makes.
  /// </summary>
  private void MoveToStartPositionCopy() {
    if (crashB) { return; }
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

  private void F3rdOnlyOneOrSecond() {
    if (crashB) { return; }
    // If the second-place car is at or past the line (x >= -19), this car is handled as if it were
    // second. Otherwise State1Copy keeps it behind.
    if (GV.VR2a.transform.position.x >= -19f) {
      State1();
    }
    else {
      State1Copy();
    }
  }

  private void State1Copy() {
    if (crashB) { return; }
    // A car behind the start point drives there first and then takes second place through
    // SetV2Upa; a car already past it takes that place at once.
    if (transform.position.x <= -32.7838f) {
      MoveToStartPositionWithoutPath1();
    }
    else {
      SetV2Upa();
    }
  }

  private void MovingUpTo2ndQueue() {
    if (crashB) { return; }
    // Set before the tween, so CheckBeforeSemaforAmount, which Update may call, leaves this move
    // alone.
    MovingTo2ndBool = true;
    currentVehState = VehState.MovingUpTo2ndQueue;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", false);
    hash.Add("x", -25.5f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeOutSine);
    hash.Add("name", gameObject.name);
    // On arrival, State3 decides between stopping second and following the front car.
    hash.Add("oncomplete", "State3");
    iTween.MoveTo(gameObject, hash);
  }

  private void MovingUpTo3ndQueue() {
    if (crashB) { return; }
    currentVehState = VehState.MovingUpTo3ndQueue;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", false);
    hash.Add("x", -32);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeOutSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "OnRedLightStopped3rd");
    iTween.MoveTo(gameObject, hash);
  }

  private void State3() {
    if (crashB) { return; }
    // VR2f x <= -19 means the front car is still at the line, so this car stops second. Otherwise
    // the front car has moved off, and CheckIfFinallyStopped20 decides how to follow.
    if (GV.VR2f.transform.position.x <= -19f) {
      OnRedLightStopped2nd();
    }
    else {
      CheckIfFinallyStopped20();
    }
  }

  /***** Self stopped *****/
  private void OnRedLightStopped2nd() {
    if (crashB) { return; }
    MovingTo2ndBool = false;
    currentVehState = VehState.OnRedLightStopped2nd;
    stoppedOnce = true;
    GetComponent<SpeedControll>().PlayHornOnQueue();
    // Takes the front car's stored speed, so its later start matches that car's pace.
    speed = GV.vr2speed;
    GetComponent<SpeedControll>().SetSpeed(speed);

    // Counts the stop and spawns the next car. CreateNewVR2 latches createdNext, so that does not
    // happen twice for this car.
    GV.VehRight2RedLightCount++;
    GetComponent<SpeedControll>().CreateNewVR2();
    GetComponent<SpeedControll>().SetCreatedNext(true);
  }

  private void OnRedLightStopped3rd() {
    if (crashB) { return; }
    currentVehState = VehState.OnRedLightStopped3rd;
    stoppedOnce = true;
    GetComponent<SpeedControll>().PlayHornOnQueue();
    // Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
    // the car moves off at.
    speed = GV.vr2speed;
    GetComponent<SpeedControll>().SetSpeed(speed);
    // Counts this stop but, unlike the first and second places, spawns no new car.
    GV.VehRight2RedLightCount++;
  }

  // 2nd
  public void CheckIfFinallyStopped20() {
    if (crashB) { return; }
    // Cleared here too, because this branch never reaches OnRedLightStopped2nd.
    MovingTo2ndBool = false;
    // At or ahead of x = -25.5 the car has reached second place, and ShouldSlow checks the front
    // car; further back, it keeps running toward x = 0.
    if (gameObject.transform.position.x >= -25.5f) {
      ShouldSlow();
    }
    else {
      MovingUpAfterFirstOnRedCopy2();
    }
  }

  // 3rd
  public void CheckIfFinallyStopped24(bool fromWaiting) {
    if (crashB) { return; }
    // A call marked as coming from the wait acts only while the car is still in Wait2Sec. Once
    // Update has called this with false, the state has moved on to one of the x = 0 runs, so the
    // late call does nothing.
    if ((fromWaiting == true) && (currentVehState != VehState.Wait2Sec)) { return; }
    // x >= -32 means the car has reached the third place.
    if (gameObject.transform.position.x >= -32f) {
      ShouldSlowCopy();
    }
    else {
      MovingUpAfterFirstOnRedCopy2();
    }
  }

  // 3rd
  private void MovingUpAfterFirstOnRedCopy2() {
    if (crashB) { return; }
    // Both x = 0 runs end in ContinueFromMoving. While in either state, Update sends the car to
    // CheckBeforeSemaforAmount on red, or to StartSlowing at the line on green.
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

  // 3rd
  public void MovingUpAfterFullStopOnRed12() {
    if (crashB) { return; }
    currentVehState = VehState.MovingUpAfterFullStopOnRed12;
    // Starts from a full stop, so it takes the queue speed and eases in rather than out.
    speed = GV.vr2speed;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", 0f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeInSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "ContinueFromMoving");
    iTween.MoveTo(gameObject, hash);
  }

  private void ShouldSlow() {
    if (crashB) { return; }
    if (GV.VR2f.transform.position.x <= -19f) {
      MovingUpAfterFullStopOnRed12(); // 3rd
    }
    else {
      MovingUpAfterFirstOnRedCopy2(); // 3rd
    }
  }

  private void ShouldSlowCopy() {
    if (crashB) { return; }
    // Looks at the second-place car rather than the front car, with a threshold of -23.5 instead
    // of the -19 line.
    if (GV.VR2a.transform.position.x <= -23.5f) {
      MovingUpAfterFullStopOnRed12(); // 3rd
    }
    else {
      MovingUpAfterFirstOnRedCopy2(); // 3rd
    }
  }

  private void Wait1Sec() {
    if (crashB) { return; }
    // Starts SpeedControll's one-second wait and moves the car to second place at x = -25.5 with
    // no oncomplete. The state stays None, as Update left it, and no Update branch matches None.
    GetComponent<SpeedControll>().Wait1SecondF();
    speed = GV.vr2speed;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", false);
    hash.Add("x", -25.5f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.linear);
    hash.Add("name", gameObject.name);
    iTween.MoveTo(gameObject, hash);
  }

  // 2nd
  private void Wait1Second() {
    if (crashB) { return; }
    // Only hands the wait to SpeedControll. Update set the state to None just before, so this runs
    // once per green.
    GetComponent<SpeedControll>().Wait1Second2F();
  }

  private void Wait2Seconds() {
    if (crashB) { return; }
    GetComponent<SpeedControll>().Wait2Seconds2F();
  }

  private void Wait2Sec() {
    if (crashB) { return; }
    // Setting Wait2Sec lets Update call CheckIfFinallyStopped24(false) once the second-place car
    // passes x = -22.5. A timed call with fromWaiting true still acts if that has not happened
    // yet.
    currentVehState = VehState.Wait2Sec;
    GetComponent<SpeedControll>().Wait2SecondsF();
    speed = GV.vr2speed;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", false);
    hash.Add("x", -32f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.linear);
    hash.Add("name", gameObject.name);
    iTween.MoveTo(gameObject, hash);
  }

  private void MoveToStartPositiononPath2() {
    if (crashB) { return; }
    GV.VR2b = gameObject;

    MoveToStartPositiononPath2ToChange = GV.VR2MoveFromRed;
    currentVehState = VehState.MoveToStartPositiononPath2;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("z", -35);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeInSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "SetV2Upb");
    iTween.MoveTo(gameObject, hash);
  }

  private void MoveToStartPosition() {
    if (crashB) { return; }
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", -25f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", 0.04901218f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeInSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "MovingUpAfterFirstOnRed");
    iTween.MoveTo(gameObject, hash);
  }

  /***** First Red *****/
  private void MovingUpAfterFirstOnRed() {
    if (crashB) { return; }
    BreakeiTween();
    currentVehState = VehState.MovingUpAfterFirstOnRed;
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", 0f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", 0.04901218f);
    hash.Add("looktarget", new Vector3(0, 0.4561939f, 2.955774f));
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeOutSine);
    hash.Add("name", gameObject.name);
    // The target x = 0 lies past the line, and Update switches to MovingToExit once x >= -19,
    // before this tween arrives.
    hash.Add("oncomplete", "DestroyF");
    iTween.MoveTo(gameObject, hash);
  }

  public void StartSlowing() {
    if (crashB) { return; }
    // Only the three runs toward x = 0 can be slowed; a call in any other state is ignored.
    if ((currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) ||
      (currentVehState == VehState.MovingUpAfterFullStopOnRed12) ||
      (currentVehState == VehState.MovingUpAfterFirstOnRed)) { // 3rd

      // Past the stop line (x >= -19) the car drives on; before the line, it brakes to x = -19.
      if (transform.position.x >= -19f) {
        MovingUpContinue();
      }
      else {
        DecreaseSpeed();
      }
    }
  }

  private void DecreaseSpeed() {
    if (crashB) { return; }
    // Latched so that CheckBeforeSemaforAmount cannot restart the car while it brakes or waits.
    decreaseBool = true;
    BreakeiTween();
    currentVehState = VehState.DecreaseSpeed;
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", -19f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeOutSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "OnRedLightStopped1st");
    iTween.MoveTo(gameObject, hash);
  }

  private void OnRedLightStopped1st() {
    if (crashB) { return; }
    currentVehState = VehState.OnRedLightStopped1st;
    stoppedOnce = true;
    // The first car to stop becomes the queue front and stores its speed in vr2speed, which the
    // cars behind take when they stop or move off.
    GV.VR2f = gameObject;
    GV.vr2speed = speed;
    GetComponent<SpeedControll>().SetSpeed(speed);

    GV.VehRight2RedLightCount++;
    GetComponent<SpeedControll>().CreateNewVR2();
    GetComponent<SpeedControll>().SetCreatedNext(true);
  }

  /***** Second Red or Green *****/
  private void MovingUpContinue() {
    if (crashB) { return; }
    // Update can reach StartSlowing every frame while the car is past the line on green, so a
    // repeat call is ignored rather than restarting the tween.
    if (currentVehState == VehState.MovingUpContinue) { return; }
    currentVehState = VehState.MovingUpContinue;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", 80f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeOutSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "MovingToExit");
    iTween.MoveTo(gameObject, hash);
    // Frees the physics body and makes this car the front, so cars behind compare positions
    // against it.
    GetComponent<DisableKinematic>().DisableKin();

    GetComponent<SpeedControll>().WaitRandomSecondVeh2RightF();
    GV.VR2f = gameObject;
  }

  private void DestroyF() {
    if (crashB) { return; }
    // End of the trip: it frees the physics body, disables the truck, spawns the next car with
    // CreateNewVR1 and fades out, adding one to GV.AmountCars.
    GetComponent<DisableKinematic>().EnableKin();
    GetComponent<SpeedControll>().DisableTruck("R1");
    GetComponent<SpeedControll>().CreateNewVR1();
    GV.AmountCars++;
    GetComponent<SpeedControll>().TFFadeOut();
  }

  private void If_z20() {
    if (crashB) { return; }
    // Release on green. A car at or past x = -19 first creeps to x = -10; a car still braking
    // further back goes straight into the long run.
    GetComponent<DisableKinematic>().DisableKin();
    if (transform.position.x >= -19f) {
      ContinueFromStop();
    }
    else {
      ContinueFromMoving();
    }

  }

  private void ContinueFromMoving() {
    if (crashB) { return; }
    // Takes the front slot as it leaves, so cars behind track this car.
    GV.VR2f = gameObject;

    GetComponent<SpeedControll>().WaitRandomSecondVeh2RightF();


    currentVehState = VehState.ContinueFromMoving;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    // Update switches to MovingToExit at x >= 55, well before this x = 90 target is reached.
    hash.Add("x", 90f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeOutSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "MovingToExit");
    iTween.MoveTo(gameObject, hash);
  }

  private void ContinueFromStop() {
    if (crashB) { return; }
    GV.VR2f = gameObject;
    GetComponent<SpeedControll>().WaitRandomSecondVeh2RightF();


    currentVehState = VehState.ContinueFromStop;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    // Update moves on to ContinueFromMoving at x >= -11, just before this -10 target is reached.
    hash.Add("x", -10f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeInSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "ContinueFromMoving");
    iTween.MoveTo(gameObject, hash);
  }

  private void ContinueFromStop2() {
    if (crashB) { return; }
    // Final leg after the exit curve: it keeps the path's x and heads to z = 90, then runs
    // DestroyF.
    GetComponent<SpeedControll>().WaitRandomSecondVeh2RightF();

    currentVehState = VehState.ContinueFromStop2;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", 5.449271);
    hash.Add("y", 0.4561939f);
    hash.Add("z", 90f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.easeOutSine);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "DestroyF");
    iTween.MoveTo(gameObject, hash);
  }

  private void MovingToExit() {
    // Follows a fixed four-point curve; movetopath makes the car travel to the first point before
    // following it. Update hands over to ContinueFromStop2 once z >= 10, which falls between the
    // second point (z about 2.7) and the third (z about 14.9).
    currentVehState = VehState.MovingToExit;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("speed", speed);
    hash.Add("movetopath", true);
    hash.Add("lookahead", 0.01f);
    hash.Add("path", new Vector3[] {
                                    new Vector3 (-6.009407f, 0.4561939f, 0.1050574f),
                                    new Vector3 (3.689379f, 0.4561939f, 2.687104f),
                                    new Vector3 (5.449271f, 0.4561939f, 14.85258f),
                                    new Vector3 (5.449271f, 0.4561939f, 26.19745f),
                                    });
    hash.Add("easetype", iTween.EaseType.easeOutCubic);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "DestroyF");
    iTween.MoveTo(gameObject, hash);
    GetComponent<DisableKinematic>().DisableKin();
  }

  private void ContinueMoving() {
    if (crashB) { return; }
    // Only a car that is stopped or braking at the line is released this way.
    if ((currentVehState == VehState.OnRedLightStopped1st) || (currentVehState == VehState.DecreaseSpeed)) {
      If_z20();
    }
  }

  public void Crash() {
    // Set first, so that pending oncomplete callbacks and Update return early once the tween is
    // stopped.
    crashB = true;
    BreakeiTween();
    GetComponent<DisableKinematic>().EnableKin();
    GetComponent<SpeedControll>().DisableTruck("R1");
  }

  public void StopCollision() {
    // Takes the current speed from SpeedControll and drives straight to x = 80; Update switches to
    // MovingToExit at x >= 55.
    speed = GetComponent<SpeedControll>().speed;
    currentVehState = VehState.StopCollision;
    BreakeiTween();
    Hashtable hash = new Hashtable();
    hash.Add("orientToPath", true);
    hash.Add("x", 80f);
    hash.Add("y", 0.4561939f);
    hash.Add("z", -2.955774f);
    hash.Add("speed", speed);
    hash.Add("easetype", iTween.EaseType.linear);
    hash.Add("name", gameObject.name);
    hash.Add("oncomplete", "MovingToExit");
    iTween.MoveTo(gameObject, hash);
  }

  /// <summary>
  /// The first else-if chain handles moving and approaching states. A separate chain at the end
  /// handles cars stopped in second and third place.
  /// </summary>
  private void Update() {
    if (crashB) { return; }
    if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
      if (transform.position.x >= -19f) {
        MovingToExit();
      }
    }
    else if (currentVehState == VehState.MovingToExit) {
      if (transform.position.z >= 10f) {
        ContinueFromStop2();
      }
    }
    else if (currentVehState == VehState.StopCollision) {
      if (transform.position.x >= 55f) {
        MovingToExit();
      }
    }
    else if ((currentVehState == VehState.OnRedLightStopped1st) || (currentVehState == VehState.DecreaseSpeed)) {
      if (GV.VR2MoveFromRed == true) {
        ContinueMoving();
      }

    }
    else if ((currentVehState == VehState.ContinueFromMoving) || (currentVehState == VehState.MovingUpContinue)) {
      if (transform.position.x >= 55f) {
        MovingToExit();
      }
    }
    else if (currentVehState == VehState.ContinueFromStop) {
      if (transform.position.x >= -11f) {
        ContinueFromMoving();
      }
    }
    else if ((currentVehState == VehState.MoveToStartPositiononPath1) || (currentVehState == VehState.MoveToStartPositionWithoutPath1)) {
      // Acts on a change of the light flag, not on its value, and stores the new value first so
      // the next frame does not repeat State2.
      if (GV.VR2MoveFromRed != MoveToStartPositiononPath1BoolToChange) {
        MoveToStartPositiononPath1BoolToChange = GV.VR2MoveFromRed;
        State2();
      }
    }
    else if ((currentVehState == VehState.MoveToStartPositiononPath2) || (currentVehState == VehState.MoveToStartPositionWithoutPath2)) {
      if (GV.VR2MoveFromRed != MoveToStartPositiononPath2ToChange) {
        MoveToStartPositiononPath2ToChange = GV.VR2MoveFromRed;
        State2Copy();
      }
    }
    else if (currentVehState == VehState.MovingUpTo2ndQueue) {
      if (GV.VR2MoveFromRed == true) {
        // The state is set to None before the call so this branch fires only once.
        currentVehState = VehState.None;
        Wait1Sec();
      }

    }
    else if (currentVehState == VehState.MovingUpTo3ndQueue) {
      if (GV.VR2MoveFromRed == true) {
        // Cleared first for the same one-shot reason; Wait2Sec then sets its own state.
        currentVehState = VehState.None;
        Wait2Sec();
      }
    }
    else if ((currentVehState == VehState.MovingUpAfterFullStopOnRed12) || (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2)) {
      // On red the car asks again, every frame, which place to take. On green it reaches
      // StartSlowing at the line, which goes on with MovingUpContinue.
      if (GV.VR2MoveFromRed != true) {
        CheckBeforeSemaforAmount();
      }
      else if (transform.position.x >= -19f) {
        StartSlowing();
      }
    }
    else if (currentVehState == VehState.Wait2Sec) {
      // The second-place car passing x = -22.5 ends the third car's wait early.
      if (GV.VR2a.transform.position.x > -22.5f) {
        CheckIfFinallyStopped24(false);
      }
    }

    // A separate if, not part of the chain above, which tests neither of these two states.
    if (currentVehState == VehState.OnRedLightStopped2nd) {
      if (GV.VR2MoveFromRed == true) {
        currentVehState = VehState.None;
        Wait1Second();
      }

    }
    else if (currentVehState == VehState.OnRedLightStopped3rd) {
      if (GV.VR2MoveFromRed == true) {
        currentVehState = VehState.None;
        Wait2Seconds();
      }
    }
  }
}
