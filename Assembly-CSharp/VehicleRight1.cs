/*
 * Drives one reused car along the VR1 lane as a chain of iTween moves. Each move stops the
 * previous tween by the object's name, records a VehState, and names the next method as its
 * oncomplete callback, while Update polls positions and the shared GV.VR1MoveFromRed flag to cut a
 * move short. OnEnable resets the car and reads GV.VehRight1RedLightCount to decide whether it
 * drives straight on or joins a queue behind the cars recorded in GV.VR1f, GV.VR1a and GV.VR1b.
 * Cars that stop raise that count and ask SpeedControll for another car. Exit moves end in
 * DestroyF, which deactivates the object, and Crash freezes the whole chain through the crashB
 * guard.
 */
using UnityEngine;
using System.Collections;

public class VehicleRight1 : MonoBehaviour {

    /// <summary>
    /// Tween speed for this car. OnEnable sets it from a random base times SpeedControll's
    /// multiplier, and it is replaced by GV.vr1speed when the car stops in the queue or resumes
    /// from rest, so queued cars move at the first stopped car's rate.
    /// </summary>
    private float speed;
    private float multi;
    private bool stoppedOnce;
    /// <summary>
    /// Current step of the chain. Update branches on it each frame, and several methods check it to
    /// ignore calls that arrive in the wrong step. Every value except None is assigned only by the
    /// method of the same name.
    /// </summary>
    public VehState currentVehState;
    GlobalVariables GV;
    /// <summary>
    /// Snapshot of GV.VR1MoveFromRed taken when a first-slot start move begins. Update compares it
    /// with the live flag, so State2 runs once per flip rather than every frame.
    /// </summary>
    private bool MoveToStartPositiononPath1BoolToChange;
    /// <summary>
    /// True while the car moves up to x -25.5. It makes CheckBeforeSemaforAmount do nothing until
    /// State3's follow-ups clear it.
    /// </summary>
    private bool MovingTo2ndBool;
    /// <summary>
    /// Same edge detection as the path-1 snapshot, used for the second-slot start moves and
    /// State2Copy.
    /// </summary>
    private bool MoveToStartPositiononPath2ToChange;
    /// <summary>
    /// Set when DecreaseSpeed starts and cleared only by OnEnable. A car braking for the stop point
    /// therefore ignores further CheckBeforeSemaforAmount calls.
    /// </summary>
    private bool decreaseBool;
    /// <summary>
    /// Set by Crash. Every chained method and Update return early while it is true, so pending
    /// oncomplete callbacks cannot restart motion. Only OnEnable clears it.
    /// </summary>
    private bool crashB;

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

    void Start () {
	
	}

    void Awake() {
        // Awake runs before OnEnable on the first activation, so GV is ready when OnEnable reads
        // the queue count.
        GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
    }

    /// <summary>
    /// Every move is started with its name set to gameObject.name. Calling this before each new
    /// MoveTo therefore cancels the previous move and its oncomplete.
    /// </summary>
    public void BreakeiTween() {
        iTween.StopByName(gameObject.name);
    }

    /// <summary>
    /// Runs on every activation, including reuse after DestroyF, so it resets the flags and the
    /// pose. The snapshot fields are not reset here because each start move rewrites them before
    /// Update reads them.
    /// </summary>
    void OnEnable() {
        crashB = false;
        decreaseBool = false;
        MovingTo2ndBool = false;
        currentVehState = VehState.None;
        BreakeiTween();
        speed = Random.Range(5f, 8f);
        gameObject.tag = "VR1";
        GetComponent<SpeedControll>().createdNextToFalse();
        transform.eulerAngles = new Vector3(0f, 90f, 0f);
        transform.localPosition = new Vector3(-70f, 0.456194f, -1.804955f);
        GetComponent<SpeedControll>().SetFurtherPosition();
        GetComponent<DisableKinematic>().EnableKin();
        // SetCarMultiplyer must run before carSpeedMultiplyer is read. Example: a base of 6 and a
        // multiplier of 1.5 give a speed of 9, which is also passed back through SetSpeed.
        GetComponent<SpeedControll>().SetCarMultiplyer();
        multi = GetComponent<SpeedControll>().carSpeedMultiplyer;
        speed = speed * multi;
        GetComponent<SpeedControll>().SetSpeed(speed);

        // The count is raised by each of the three stop methods. At 0 the car drives to the start
        // point and on. At 1 it registers as VR1a and ends at x -25.5. At 2 it registers as VR1b
        // and ends at x -32. Any other value matches no case, so the car keeps its spawn pose with
        // state None and Update does nothing for it.
        switch(GV.VehRight1RedLightCount) {
            case 0:
                MoveToStartPosition();
                break;

            case 1:
                GV.VR1a = gameObject;
                MoveToStartPositionWithoutPath1();
                break;

            case 2:
                GV.VR1b = gameObject;
                MoveToStartPositionWithoutPath2();
                break;
           
        }
    }

    /// <summary>
    /// Registers the car as VR1a and moves only its z coordinate to -35, easing in, then continues
    /// with SetV2Upa.
    /// </summary>
    void MoveToStartPositiononPath1() {
        if (crashB) return;
        GV.VR1a = gameObject;
        MoveToStartPositiononPath1BoolToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositiononPath1;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -35);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "SetV2Upa");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Shared oncomplete for the first-slot start moves. It reasserts VR1a so the later checks that
    /// read GV.VR1a see this car, then moves up to x -25.5.
    /// </summary>
    void SetV2Upa() {
        if (crashB) return;
        GV.VR1a = gameObject;
        MovingUpTo2ndQueue();
    }

    void SetV2Upb() {
        if (crashB) return;
        GV.VR1b = gameObject;
        MovingUpTo3ndQueue();
    }

    /// <summary>
    /// Called by Update when GV.VR1MoveFromRed flips during a first-slot start move. On true it
    /// restarts the same move, which takes a new snapshot. On false it hands over to
    /// CheckBeforeSemaforAmount to choose where to stop.
    /// </summary>
    void State2() {
        if (crashB) return;
        
        if(GV.VR1MoveFromRed) {
            MoveToStartPositionWithoutPath1();
        } else {
            CheckBeforeSemaforAmount();
        }      
    }

    /// <summary>
    /// Second-slot counterpart of State2, restarting the path-2 move or checking where to stop.
    /// </summary>
    void State2Copy() {
        if (crashB) return;

        if (GV.VR1MoveFromRed) {
            MoveToStartPositionWithoutPath2();
        } else {
            CheckBeforeSemaforAmount();
        }
    }

    /// <summary>
    /// Linear move to the start point (x -32.7838) that takes the flag snapshot and then runs
    /// SetV2Upa. State1Copy also reuses it for a car still behind that point.
    /// </summary>
    void MoveToStartPositionWithoutPath1() {
        if (crashB) return;
        MoveToStartPositiononPath1BoolToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositionWithoutPath1;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -32.7838f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "SetV2Upa");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Same target as the path-1 variant, but it records the second snapshot and finishes in
    /// SetV2Upb, so the car ends at x -32.
    /// </summary>
    void MoveToStartPositionWithoutPath2() {
        if (crashB) return;

        MoveToStartPositiononPath2ToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositionWithoutPath2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -32.7838f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "SetV2Upb");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Decides how a queued car reacts when GV.VR1MoveFromRed turns false. The two flags block it
    /// while a car is braking or moving up, and a car that is neither VR1a nor VR1b is left alone.
    /// </summary>
    void CheckBeforeSemaforAmount() {
        if (crashB) return;
        
        if (decreaseBool || MovingTo2ndBool) {
            return;
        }

        if (GV.VR1a == gameObject) {
            State1();
        } else if (GV.VR1b == gameObject) {
            F3rdOnlyOneOrSecond();
        }
    }

    /// <summary>
    /// A car at or behind the start point (x ≤ -32.7838) is sent there first and then drives on. A
    /// car already past it goes to StartSlowing, which acts only in the three moving-up states.
    /// </summary>
    void State1() {
        if (crashB) return;

        if (transform.position.x  <= -32.7838f) {
            MoveToStartPositionCopy();
        } else {
            StartSlowing();
        }
    }

    /// <summary>
    /// Like MoveToStartPosition, but it records a state and does not turn toward the path. It ends
    /// in MovingUpAfterFirstOnRed, whose Update branch calls StartSlowing at x -19.
    /// </summary>
    void MoveToStartPositionCopy() {
        if (crashB) return;

        currentVehState = VehState.MoveToStartPositionCopy;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("x", -32.7838f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingUpAfterFirstOnRed");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// For the VR1b car: if VR1a has already reached x -19 it is treated like the front car through
    /// State1, otherwise State1Copy queues it behind. Example: VR1a at -25 gives State1Copy.
    /// GV.VR1a must be set, since its transform is read.
    /// </summary>
    void F3rdOnlyOneOrSecond() {
        if (crashB) return;

        Debug.Log("F3rdOnlyOneOrSecond " + GV.VR1a.transform.position.x);
        if (GV.VR1a.transform.position.x >= -19f) {          
            State1();
        } else {
            State1Copy();
        }
    }

    /// <summary>
    /// Example: at x -40 the car first finishes the linear move to -32.7838, then SetV2Upa runs. At
    /// -30, SetV2Upa runs at once.
    /// </summary>
    void State1Copy() {
        if (crashB) return;

        if (transform.position.x <= -32.7838f) {
            
            MoveToStartPositionWithoutPath1();
        } else {
            SetV2Upa();
        }
    }

    /// <summary>
    /// Moves from the start point to x -25.5, then runs State3. Update cancels this move with
    /// Wait1Sec if GV.VR1MoveFromRed becomes true first.
    /// </summary>
    void MovingUpTo2ndQueue() {
        if (crashB) return;

        MovingTo2ndBool = true;
        currentVehState = VehState.MovingUpTo2ndQueue;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -25.5f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "State3");
        iTween.MoveTo(gameObject, args);
    }


    /// <summary>
    /// Moves the VR1b car to x -32 and ends in OnRedLightStopped3rd. Update replaces the move with
    /// Wait2Sec if GV.VR1MoveFromRed turns true on the way.
    /// </summary>
    void MovingUpTo3ndQueue() {
        if (crashB) return;

        currentVehState = VehState.MovingUpTo3ndQueue;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -32);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "OnRedLightStopped3rd");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Reached at x -25.5. If the GV.VR1f car is at or behind x -19, this car stops too; otherwise
    /// CheckIfFinallyStopped20 lets it drive on. GV.VR1f must be set.
    /// </summary>
    void State3() {
        if (crashB) return;

        if (GV.VR1f.transform.position.x <= -19f) {
            OnRedLightStopped2nd();
        } else {
            CheckIfFinallyStopped20();
        }
    }

    /// <summary>
    /// Second stop in the queue: the car takes GV.vr1speed and clears MovingTo2ndBool. The count is
    /// raised before CreateNewVR1, so a car enabled by that call reads 2 and takes the second-slot
    /// path.
    /// </summary>
    void OnRedLightStopped2nd() {
        if (crashB) return;
        MovingTo2ndBool = false;
        currentVehState = VehState.OnRedLightStopped2nd;
        stoppedOnce = true;
        GetComponent<SpeedControll>().PlayHornOnQueue();       
        speed = GV.vr1speed;
        GetComponent<SpeedControll>().SetSpeed(speed);
        GV.VehRight1RedLightCount++;
        GetComponent<SpeedControll>().CreateNewVR1();
        GetComponent<SpeedControll>().SetCreatedNext(true);
    }

    void OnRedLightStopped3rd() {
        if (crashB) return;

        // Unlike the first and second stops, this stop requests no new car. Like the second, it takes
        // the lane's queue speed before handing it to SpeedControll.
        currentVehState = VehState.OnRedLightStopped3rd;     
        stoppedOnce = true;
        GetComponent<SpeedControll>().PlayHornOnQueue();
        speed = GV.vr1speed;
        GetComponent<SpeedControll>().SetSpeed(speed);
        GV.VehRight1RedLightCount++;
    }

    /// <summary>
    /// Called from State3 once the GV.VR1f car has moved past x -19. At or past x -25.5, ShouldSlow
    /// picks the speed; behind that, the car drives on at its own speed.
    /// </summary>
    public void CheckIfFinallyStopped20() {
        if (crashB) return;

        MovingTo2ndBool = false;
        if (gameObject.transform.position.x >= -25.5f) {
            ShouldSlow();
        } else {
            MovingUpAfterFirstOnRedCopy2();
        }
    }


    /// <summary>
    /// When fromWaiting is true, calls that arrive after the car has left Wait2Sec are discarded.
    /// Update calls it with false. At or past x -32, ShouldSlowCopy chooses the move; otherwise
    /// MovingUpAfterFirstOnRedCopy2 runs.
    /// </summary>
    public void CheckIfFinallyStopped24(bool fromWaiting) {
        if (crashB) return;

        if (fromWaiting && currentVehState != VehState.Wait2Sec)
            return;

        if (gameObject.transform.position.x >= -32f) {
            ShouldSlowCopy();
        } else {
            MovingUpAfterFirstOnRedCopy2();
        }
    }

    /// <summary>
    /// Drives toward x 0 at the car's current speed, ending in ContinueFromMoving. Update turns
    /// this into StartSlowing at x -19, or back into CheckBeforeSemaforAmount if GV.VR1MoveFromRed
    /// goes false.
    /// </summary>
    void MovingUpAfterFirstOnRedCopy2() {
        if (crashB) return;

        currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", 0f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "ContinueFromMoving");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Same target as the Copy2 move, but it first takes GV.vr1speed and eases in, for a car
    /// starting from rest.
    /// </summary>
    public void MovingUpAfterFullStopOnRed12() {
        if (crashB) return;
        currentVehState = VehState.MovingUpAfterFullStopOnRed12;
        speed = GV.vr1speed;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", 0f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "ContinueFromMoving");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Example: the GV.VR1f car at -20 is still at or behind -19, so this car starts from rest at
    /// the shared speed. Past -19, it keeps its own speed.
    /// </summary>
    void ShouldSlow() {
        if (crashB) return;

        if (GV.VR1f.transform.position.x <= -19f) {
            MovingUpAfterFullStopOnRed12();
        } else {
            MovingUpAfterFirstOnRedCopy2();
        }
    }

    /// <summary>
    /// Same choice as ShouldSlow but keyed on VR1a with a threshold of -23.5. Example: VR1a at -22
    /// is past it, so the Copy2 move runs.
    /// </summary>
    void ShouldSlowCopy() {
       if (crashB) return;

        if (GV.VR1a.transform.position.x <= -23.5f) {
            MovingUpAfterFullStopOnRed12();
        } else {
            MovingUpAfterFirstOnRedCopy2();
        }
    }

    /// <summary>
    /// Reached from Update when the flag turns true during the move to x -25.5. It finishes that
    /// move linearly at GV.vr1speed with no oncomplete, and Update has no branch for the Wait1Sec
    /// state.
    /// </summary>
    void Wait1Sec() {
        if (crashB) return;

        GetComponent<SpeedControll>().Wait1SecondF();
        currentVehState = VehState.Wait1Sec;
        speed = GV.vr1speed;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("x", -25.5f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Update calls this once, after setting the state to None, when a car stopped at x -25.5 sees
    /// GV.VR1MoveFromRed true.
    /// </summary>
    void Wait1Second() {
        if (crashB) return;
        GetComponent<SpeedControll>().Wait1Second2F();
    }

    /// <summary>
    /// Counterpart for the car stopped at x -32, called once from Update after
    /// OnRedLightStopped3rd.
    /// </summary>
    void Wait2Seconds() {
        if (crashB) return;
        GetComponent<SpeedControll>().Wait2Seconds2F();
    }

    /// <summary>
    /// Like Wait1Sec but for the x -32 car. Here Update does poll the Wait2Sec state and calls
    /// CheckIfFinallyStopped24 once VR1a is past x -22.5.
    /// </summary>
    void Wait2Sec() {
        if (crashB) return;

        currentVehState = VehState.Wait2Sec;
        GetComponent<SpeedControll>().Wait2SecondsF();
        speed = GV.vr1speed;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("x", -32f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Registers the car as VR1b and moves it to the start point, easing in, then runs SetV2Upb. It
    /// keeps the second snapshot for Update's edge check.
    /// </summary>
    void MoveToStartPositiononPath2() {
        if (crashB) return;
        GV.VR1b = gameObject;
        MoveToStartPositiononPath2ToChange = GV.VR1MoveFromRed;
        currentVehState = VehState.MoveToStartPositiononPath2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -32.7838);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "SetV2Upb");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Used when no car is queued: a linear move to the start point, then MovingUpAfterFirstOnRed.
    /// It sets no state, so Update ignores the car until that callback runs.
    /// </summary>
    void MoveToStartPosition() {
        if (crashB) return;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -32.7838f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingUpAfterFirstOnRed");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Drives toward x 0 while facing that point, ending in DestroyF. Update calls StartSlowing
    /// once the car reaches x -19, which replaces this move with MovingUpContinue.
    /// </summary>
    void MovingUpAfterFirstOnRed() {
        if (crashB) return;
        BreakeiTween();
        currentVehState = VehState.MovingUpAfterFirstOnRed;
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", 0f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("looktarget", new Vector3(0f, 0.4561939f, 0.04901218f));
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// At or past x -19 the car drives through via MovingUpContinue. Before that point,
    /// DecreaseSpeed brings it to a stop at -19.
    /// </summary>
    public void StartSlowing() {
        if (crashB) return;

        if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed) {
            if (transform.position.x >= -19f) {
                MovingUpContinue();
            } else {
                DecreaseSpeed();
            }
        }
    }

    /// <summary>
    /// decreaseBool stays true until the car is re-enabled. Update still resumes a braking car
    /// through ContinueMoving when the flag turns true.
    /// </summary>
    void DecreaseSpeed() {
        if (crashB) return;

        decreaseBool = true;
        BreakeiTween();
        currentVehState = VehState.DecreaseSpeed;
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -19f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "OnRedLightStopped1st");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// First stop: this car becomes GV.VR1f, and its speed becomes GV.vr1speed, which later queued
    /// cars copy. Raising the count before CreateNewVR1 makes a car enabled by that call take the
    /// first-slot path.
    /// </summary>
    void OnRedLightStopped1st() {
        if (crashB) return;
        currentVehState = VehState.OnRedLightStopped1st;
        stoppedOnce = true;
        GV.VR1f = gameObject;
        GV.vr1speed = speed;
        GetComponent<SpeedControll>().SetSpeed(speed);
        GV.VehRight1RedLightCount++;
        GetComponent<SpeedControll>().CreateNewVR1();
        GetComponent<SpeedControll>().SetCreatedNext(true);
    }

    /// <summary>
    /// Update may call this on every frame while x ≥ -19, so the state check makes it start only
    /// once. It heads for x -10, but Update switches to MovingToExit at x -13, before that target
    /// is reached.
    /// </summary>
    void MovingUpContinue() {
        if (crashB) return;

        if (currentVehState == VehState.MovingUpContinue) return;
        Debug.Log("MovingUpContinue");
        currentVehState = VehState.MovingUpContinue;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -10f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingToExit");
        iTween.MoveTo(gameObject, args);
        GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh1RightF();
		GV.VR1f = gameObject;
    }

    /// <summary>
    /// Final callback of the exit moves. It adjusts the spawn and car counters, removes the first
    /// child, hands the object to SpawnManager's WaitRandomSeconds and deactivates it; reactivation
    /// runs OnEnable again. The object needs at least one child.
    /// </summary>
    void DestroyF() {
        if (crashB) return;

        GetComponent<SpeedControll>().WaitRandomSecondVeh1RightF();
        GV.SpawnedRight1 = GV.SpawnedRight1 - 1;
        GV.AmountCars = GV.AmountCars + 1;
        Destroy(transform.GetChild(0).gameObject);
        GameObject.Find("SpawnManager").GetComponent<WaitRandomSeconds>().AddToRight1sArray(gameObject);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resumes a stopped or braking car. At or past x -19 it uses the short ContinueFromStop move;
    /// before that point it uses ContinueFromMoving.
    /// </summary>
    void If_z20() {
        if (crashB) return;

        GetComponent<DisableKinematic>().DisableKin();
        if (transform.position.x >= -19f) {
            ContinueFromStop();
        } else {
            ContinueFromMoving();
        }
    }

    /// <summary>
    /// Targets x -10, but Update hands over to MovingToExit at x -13.
    /// </summary>
    void ContinueFromMoving() {
        if (crashB) return;

        Debug.Log("ContinueFromMoving");
        GV.VR1f = gameObject;
        GetComponent<SpeedControll>().WaitRandomSecondVeh1RightF();
        currentVehState = VehState.ContinueFromMoving;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -10f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingToExit");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Targets x -16, and Update hands over to MovingToExit at x -17.
    /// </summary>
    void ContinueFromStop() {
        if (crashB) return;

        GV.VR1f = gameObject;
        GetComponent<SpeedControll>().WaitRandomSecondVeh1RightF();
        currentVehState = VehState.ContinueFromStop;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", -16f);
        args.Add("y", 0.4561939f);
        args.Add("z", 0.04901218f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingToExit");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Reached from Update once MovingToExit passes z 10. It replaces the rest of the curve with a
    /// straight move far along z, ending in DestroyF. Changing the state stops Update from calling
    /// it again.
    /// </summary>
    void ContinueFromStop2() {
        if (crashB) return;
        Debug.Log("ContinueFromStop2");
        GetComponent<SpeedControll>().WaitRandomSecondVeh1RightF();
        currentVehState = VehState.ContinueFromStop2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", 4.829149f);
        args.Add("y", 0.4561939f);
        args.Add("z", 90f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Follows the four-point curve; movetopath makes the car first travel to the path start.
    /// DestroyF is the oncomplete, but Update cuts in at z 10, before the last point at about z 26.
    /// </summary>
    void MovingToExit() {
        if (crashB) return;

        currentVehState = VehState.MovingToExit;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("speed", speed);
        args.Add("movetopath", true);
        args.Add("lookahead", 0.01f);
        args.Add("path", new Vector3[] {
            new Vector3(-6.009407f, 0.4561939f, 0.1050574f),
            new Vector3(3.689379f, 0.4561939f, 2.687104f),
            new Vector3(5.449271f, 0.4561939f, 14.85258f),
            new Vector3(5.449271f, 0.4561939f, 26.19745f),
        });
        args.Add("easetype", iTween.EaseType.easeOutCubic);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, args);
        GetComponent<DisableKinematic>().DisableKin();
        GetComponent<SpeedControll>().WaitRandomSecondVeh1RightF();
    }

    /// <summary>
    /// Only a car stopped at, or braking toward, x -19 resumes.
    /// </summary>
    void ContinueMoving() {
        if (crashB) return;

        if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
            If_z20();
        }
    }

    /// <summary>
    /// Stops the tween and blocks every later step, so the car stays where it was hit until it is
    /// re-enabled.
    /// </summary>
    public void Crash() {
        crashB = true;
        BreakeiTween();            
    }

    /// <summary>
    /// Not guarded by crashB. It takes its speed from SpeedControll and drives straight to the far
    /// point, but DestroyF returns early if crashB is set.
    /// </summary>
    public void StopCollision() {
        speed = GetComponent<SpeedControll>().speed;
        currentVehState = VehState.StopCollision;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", 4.829149f);
        args.Add("y", 0.4561939f);
        args.Add("z", 90f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, args);
    }

    // Update is called once per frame
    void Update () {
        // Advances the chain where a tween cannot, by reacting to GV.VR1MoveFromRed and to
        // position thresholds. The first if-else chain handles moving states; the second block,
        // evaluated afterwards in the same frame, handles the two queued stops.
        if (crashB) return;

        if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
            if (transform.position.x >= -19f) {
                StartSlowing();
            }
        } else if (currentVehState == VehState.MovingToExit) {
            if (transform.position.z >= 10f) {
                ContinueFromStop2();
            }
        } else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed) {
            if (GV.VR1MoveFromRed) {
                ContinueMoving();
            }
        } else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue) {
            if (transform.position.x >= -13f) {
                MovingToExit();
            }
        } else if (currentVehState == VehState.ContinueFromStop) {
            if (transform.position.x >= -17f) {
                MovingToExit();
            }
        } else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1) {
            // Fires once per flip of the flag, because the snapshot is updated before State2 runs.
            if (GV.VR1MoveFromRed != MoveToStartPositiononPath1BoolToChange) {
                MoveToStartPositiononPath1BoolToChange = GV.VR1MoveFromRed;
                State2();
            }
        } else if ( currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2) {
            if (GV.VR1MoveFromRed != MoveToStartPositiononPath2ToChange) {
                MoveToStartPositiononPath2ToChange = GV.VR1MoveFromRed;
                State2Copy();
            }
        } else if(currentVehState == VehState.MovingUpTo2ndQueue) {
            // The state is set to None before Wait1Sec, and Wait1Sec then sets its own state, so
            // this branch cannot repeat on the next frame.
            if(GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait1Sec();
            }
        } else if (currentVehState == VehState.MovingUpTo3ndQueue) {
            if (GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait2Sec();
            }
        } else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
            // While the flag is false, a moving-up car re-checks each frame whether to stop behind
            // the queue. That check ends in DecreaseSpeed or MovingUpContinue, both of which
            // change the state. When the flag is true, the car drives on from x -19.
            if (!GV.VR1MoveFromRed) {
                CheckBeforeSemaforAmount();
            }else if (transform.position.x >= -19f) {
                StartSlowing();
            }
        } else if (currentVehState == VehState.Wait2Sec) {
            // GV.VR1a must be set. The check runs each frame until CheckIfFinallyStopped24 changes
            // the state, and each of its branches does.
            if (GV.VR1a.transform.position.x > -22.5f) {
                CheckIfFinallyStopped24(false);
            }
        }

        if (currentVehState == VehState.OnRedLightStopped2nd) {
            // As with the queue moves, the state goes to None first so the wait call runs only
            // once.
            if (GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait1Second();
            }
        } else if (currentVehState == VehState.OnRedLightStopped3rd) {
            if (GV.VR1MoveFromRed) {
                currentVehState = VehState.None;
                Wait2Seconds();
            }
        }

        

    }
}
