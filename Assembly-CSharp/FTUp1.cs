/*
 * Drives one reusable vehicle up a single lane along the z axis with iTween moves, picking each
 * move from currentVehState and from the shared GlobalVariables object. Each move cancels the
 * running tween and names a follow-up method in "oncomplete", while Update polls GV.VU1MoveFromRed
 * and the car's z every frame to interrupt moves when that flag changes or a z threshold is
 * crossed. Cars coordinate through GlobalVariables: V1UPa and V1UPb hold the queue slots, V1UPf
 * the front car, and v1speed is copied from the first stopped car to those behind it. Enabling the
 * object starts a run, and Crash sets a flag that makes Update and nearly every step do nothing
 * until the next enable.
 */
using UnityEngine;
using System.Collections;

public class FTUp1 : MonoBehaviour {

    /// <summary>
    /// Tween speed for the MoveTo calls; random in OnEnable, then replaced by GV.v1speed once the
    /// car joins a queue, so followers match the front car.
    /// </summary>
    float speed;
    float multi;
    bool stoppedOnce;

    /// <summary>
    /// Update dispatches on these values; None matches no branch in Update, so setting it stops
    /// Update from starting further moves.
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

    public VehState currentVehState = VehState.None;

    GlobalVariables GV;
    /// <summary>
    /// Last value of GV.VU1MoveFromRed seen during a path-1 approach; Update compares against it so
    /// State2 runs once per change of the flag, not every frame.
    /// </summary>
    bool MoveToStartPositiononPath1BoolToChange;
    /// <summary>
    /// Set from MovingUpTo2ndQueue until OnRedLightStopped2nd or CheckIfFinallyStopped20; while
    /// set, CheckBeforeSemaforAmount does nothing, so the car is not re-sent to a queue spot
    /// mid-move.
    /// </summary>
    bool MovingTo2ndBool;
    /// <summary>
    /// Same change detector as the path-1 field, for the path-2 approach and State2Copy.
    /// </summary>
    bool MoveToStartPositiononPath2ToChange;
    /// <summary>
    /// Set by DecreaseSpeed and cleared only in OnEnable, so once the car brakes for the stop line
    /// CheckBeforeSemaforAmount stays inert for the rest of the run.
    /// </summary>
    bool decreaseBool;
    /// <summary>
    /// Set by Crash; every guarded method returns at once while it is true, including oncomplete
    /// callbacks that are still pending.
    /// </summary>
    bool crashB;
    // Use this for initialization
    void Start()
    {
    }

    void Awake()
    {
        // Awake runs before OnEnable, so GV is set before the first move; the lookup is by object
        // name, so the scene needs an object called "GlobalVariables" with that component.
        GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
    }

    public void BreakeiTween()
    {
        // Every move here registers its tween under gameObject.name, so this cancels the running
        // move and its pending oncomplete before the next starts; another object tweening under
        // the same name would be stopped too.
        iTween.StopByName(gameObject.name);
    }

    void OnEnable()
    {

        // The truck is reused, so its flags are reset before any move starts.
        crashB = false;
        decreaseBool = false;
        MovingTo2ndBool = false;
        GetComponent<SpeedControll>().FTFadeIn();
        // Clears the latch that CreateNewV1 sets, so this reused car can request the next one
        // again.
        GetComponent<SpeedControll>().createdNextToFalse();
        // Float Random.Range returns a value from 5 to 6 inclusive, e.g. 5.4, giving each run a
        // slightly different pace.
        speed = Random.Range(5f, 6f);
        GetComponent<SpeedControll>().SetSpeed(speed);
        MoveToStartPosition();
    }

    /// <summary>
    /// Claims queue slot a, snapshots the flag for Update's change check, and moves to z -35;
    /// SetV2Upa then carries the car on to the second spot.
    /// </summary>
    void MoveToStartPositiononPath1()
    {
        if (crashB)
            return;
        GV.V1UPa = gameObject;
        MoveToStartPositiononPath1BoolToChange = GV.VU1MoveFromRed;
        currentVehState = VehState.MoveToStartPositiononPath1;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -35);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        // iTween calls this method by name on the object, so renaming a callback breaks the chain
        // without a compile error.
        args.Add("oncomplete", "SetV2Upa");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Claims slot a again because State1Copy reaches this without passing through the path-1
    /// approach.
    /// </summary>
    void SetV2Upa()
    {
        if (crashB)
            return;
        GV.V1UPa = gameObject;
        MovingUpTo2ndQueue();
    }

    void SetV2Upb()
    {
        if (crashB)
            return;
        GV.V1UPb = gameObject;
        MovingUpTo3ndQueue();
    }

    /// <summary>
    /// Runs when the flag changes during a path-1 approach. Example: state
    /// MoveToStartPositiononPath1 at z -30, flag turns false; CheckBeforeSemaforAmount finds slot
    /// a, State1 sees z &gt; -35 and calls StartSlowing, which ignores this state, so the approach
    /// simply continues.
    /// </summary>
    void State2()
    {
        if (crashB)
            return;
        if (GV.VU1MoveFromRed)
        {
            MoveToStartPositionWithoutPath1();
        }
        else
        {


            CheckBeforeSemaforAmount();
        }
    }

    /// <summary>
    /// Path-2 counterpart of State2; a true flag restarts the approach ending in SetV2Upb instead
    /// of SetV2Upa.
    /// </summary>
    void State2Copy()
    {
        if (crashB)
            return;
        if (GV.VU1MoveFromRed)
        {
            MoveToStartPositionWithoutPath2();
        }
        else
        {

            CheckBeforeSemaforAmount();
        }
    }

    /// <summary>
    /// Same target as the path-1 approach but linear easing, and slot a is left as it is;
    /// re-snapshotting the flag keeps Update from calling State2 again for the same value.
    /// </summary>
    void MoveToStartPositionWithoutPath1()
    {
        if (crashB)
            return;
        MoveToStartPositiononPath1BoolToChange = GV.VU1MoveFromRed;
        currentVehState = VehState.MoveToStartPositionWithoutPath1;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -35);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "SetV2Upa");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Path-2 version: linear approach to z -35, slot b untouched, ending in SetV2Upb.
    /// </summary>
    void MoveToStartPositionWithoutPath2()
    {
        if (crashB)
            return;
        MoveToStartPositiononPath2ToChange = GV.VU1MoveFromRed;
        currentVehState = VehState.MoveToStartPositionWithoutPath2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -35);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "SetV2Upb");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Chooses by which slot this car holds; a car in neither slot gets no new move.
    /// </summary>
    void CheckBeforeSemaforAmount()
    {
        if (crashB)
            return;
        // Either latch means a braking or queue move is already under way that this check must not
        // replace.
        if (decreaseBool || MovingTo2ndBool)
            return;
        if (GV.V1UPa == gameObject)
        {
            State1();
        }
        else if (GV.V1UPb == gameObject)
        {
            F3rdOnlyOneOrSecond();
        }
    }

    /// <summary>
    /// z at or below -35 means the car has not passed the start point, so it finishes the approach
    /// and drives through; otherwise StartSlowing decides between braking and continuing.
    /// </summary>
    void State1()
    {
        if (crashB)
            return;
        if (transform.position.z <= -35f)
        {
            MoveToStartPositionCopy();
        }
        else
        {
            StartSlowing();
        }

    }

    /// <summary>
    /// orientToPath is false, so the car keeps its heading over this short finishing move.
    /// </summary>
    void MoveToStartPositionCopy()
    {
        if (crashB)
            return;
        currentVehState = VehState.MoveToStartPositionCopy;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("z", -35);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingUpAfterFirstOnRed");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Needs V1UPa set. Example: slot-a car at z -20 (not past -15) means it is still queued, so
    /// this car moves up via State1Copy; at z -10 it has left, so this car is handled as the front
    /// car via State1.
    /// </summary>
    void F3rdOnlyOneOrSecond()
    {
        if (crashB)
            return;
        if (GV.V1UPa.transform.position.z <= -15f)
        {
            State1Copy();
        }
        else
        {
            State1();
        }
    }

    /// <summary>
    /// Takes over slot a: behind or at -35 it first finishes the approach (ending in SetV2Upa),
    /// otherwise it goes straight to the second spot.
    /// </summary>
    void State1Copy()
    {
        if (crashB)
            return;

        if (transform.position.z <= -35f)
        {
            MoveToStartPositionWithoutPath1();
        }
        else
        {
            SetV2Upa();
        }

    }

    /// <summary>
    /// The queue spots are 7 units apart: stop line -15, second spot -22, third -29. State3 runs on
    /// arrival unless Update sees the flag turn true first.
    /// </summary>
    void MovingUpTo2ndQueue()
    {
        if (crashB)
            return;
        MovingTo2ndBool = true;
        currentVehState = VehState.MovingUpTo2ndQueue;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("z", -22);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "State3");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Third spot at -29; arrival stops the car as third unless Update sees the flag turn true
    /// first.
    /// </summary>
    void MovingUpTo3ndQueue()
    {
        if (crashB)
            return;
        currentVehState = VehState.MovingUpTo3ndQueue;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("z", -29);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "OnRedLightStopped3rd");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Needs V1UPf set. Front car at or behind -15 means it is still waiting at the line, so this
    /// car stops second; otherwise the line is clear and CheckIfFinallyStopped20 picks how to pull
    /// away.
    /// </summary>
    void State3()
    {
        if (crashB)
            return;
        if (GV.V1UPf.transform.position.z <= -15f)
        {
            OnRedLightStopped2nd();
        }
        else
        {
            CheckIfFinallyStopped20();
        }

    }

    /// <summary>
    /// Unlike the third-place stop, this one also requests the next car, like OnRedLightStopped1st.
    /// </summary>
    void OnRedLightStopped2nd()
    {
        if (crashB)
            return;
        MovingTo2ndBool = false;
        currentVehState = VehState.OnRedLightStopped2nd;
        stoppedOnce = true;
        GetComponent<SpeedControll>().PlayHornOnQueue();
        speed = GV.v1speed;
        GetComponent<SpeedControll>().SetSpeed(speed);
        GV.VehUp1RedLightCount++;
        GetComponent<SpeedControll>().CreateNewV1();
        GetComponent<SpeedControll>().SetCreatedNext(true);
    }

    /// <summary>
    /// Takes the shared speed and counts the stop but requests no new car.
    /// </summary>
    void OnRedLightStopped3rd()
    {
        if (crashB)
            return;
        currentVehState = VehState.OnRedLightStopped3rd;
        stoppedOnce = true;
        GetComponent<SpeedControll>().PlayHornOnQueue();
        speed = GV.v1speed;
        GetComponent<SpeedControll>().SetSpeed(speed);
        GV.VehUp1RedLightCount++;
    }

    /// <summary>
    /// At or past -22 means the car reached the second spot and ShouldSlow checks the front car;
    /// still short of it, the car keeps rolling with MovingUpAfterFirstOnRedCopy2.
    /// </summary>
    public void CheckIfFinallyStopped20()
    {
        if (crashB)
            return;
        MovingTo2ndBool = false;
		if (gameObject.transform.position.z >= -22f)
        {
            ShouldSlow();
        }
        else
        {

            MovingUpAfterFirstOnRedCopy2();
        }
    }

    /// <summary>
    /// Update calls this only when z &gt; -19, which is always at least -29, so from there it
    /// always goes to ShouldSlowCopy.
    /// </summary>
    public void CheckIfFinallyStopped24()
    {
        if (crashB)
            return;
        if (gameObject.transform.position.z >= -29f)
        {
            ShouldSlowCopy();
        }
        else
        {

            MovingUpAfterFirstOnRedCopy2();
        }
    }

    /// <summary>
    /// Keeps the current speed and eases out to -10, just past the stop line, then hands over to
    /// ContinueFromMoving.
    /// </summary>
    void MovingUpAfterFirstOnRedCopy2()
    {
        if (crashB)
            return;
        currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -10);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "ContinueFromMoving");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Takes the shared speed and eases in from rest, unlike the rolling variant, to the same -10
    /// point.
    /// </summary>
    public void MovingUpAfterFullStopOnRed12()
    {
        if (crashB)
            return;
        currentVehState = VehState.MovingUpAfterFullStopOnRed12;
        speed = GV.v1speed;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -10);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "ContinueFromMoving");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// A front car still at or behind -15 means this car pulls away from a stop; otherwise it
    /// continues rolling.
    /// </summary>
    void ShouldSlow()
    {
        if (crashB)
            return;
        if (GV.V1UPf.transform.position.z <= -15f)
        {
            MovingUpAfterFullStopOnRed12();
        }
        else
        {
            MovingUpAfterFirstOnRedCopy2();
        }
    }

    /// <summary>
    /// Same choice as ShouldSlow, but judged by the slot-a car against -20.
    /// </summary>
    void ShouldSlowCopy()
    {
        if (crashB)
            return;
        if (GV.V1UPa.transform.position.z <= -20f)
        {
            MovingUpAfterFullStopOnRed12();
        }
        else
        {
            MovingUpAfterFirstOnRedCopy2();
        }
    }

    /// <summary>
    /// Entered from Update with state already None; the tween has no oncomplete, so any next step
    /// comes from SpeedControll or another caller.
    /// </summary>
    void Wait1Sec()
    {
        if (crashB)
            return;
        GetComponent<SpeedControll>().Wait1SecondF();
        speed = GV.v1speed;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("z", -22);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        iTween.MoveTo(gameObject, args);
    }

    void Wait1Second()
    {
        if (crashB)
            return;
        GetComponent<SpeedControll>().Wait1Second2F();
    }

    void Wait2Seconds()
    {
        if (crashB)
            return;
        GetComponent<SpeedControll>().Wait2SecondsF();
    }

    /// <summary>
    /// Setting Wait2Sec lets Update watch for z &gt; -19 and then call CheckIfFinallyStopped24.
    /// </summary>
    void Wait2Sec()
    {
        if (crashB)
            return;

        currentVehState = VehState.Wait2Sec;
        GetComponent<SpeedControll>().Wait2SecondsF();
        speed = GV.v1speed;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", false);
        args.Add("z", -29);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Claims slot b, snapshots the flag and approaches z -35; SetV2Upb then sends the car to the
    /// third spot.
    /// </summary>
    void MoveToStartPositiononPath2()
    {
        if (crashB)
            return;
        GV.V1UPb = gameObject;
        MoveToStartPositiononPath2ToChange = GV.VU1MoveFromRed;
        currentVehState = VehState.MoveToStartPositiononPath2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -35);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "SetV2Upb");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// The plain entry path: fixed x and y keep the car in its lane, and arrival hands over to the
    /// drive-through move.
    /// </summary>
    void MoveToStartPosition()
    {
        if (crashB)
            return;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", 8.526993f);
        args.Add("y", 0.4561939f);
        args.Add("z", -35f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingUpAfterFirstOnRed");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Heads for z 90 and DestroyF; Update calls StartSlowing once z reaches -15.
    /// </summary>
    void MovingUpAfterFirstOnRed()
    {
        if (crashB)
            return;
        BreakeiTween();
        currentVehState = VehState.MovingUpAfterFirstOnRed;
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("x", 8.526993f);
        args.Add("y", 0.4561939f);
        args.Add("z", 90f);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Acts only in the three driving states. Past -15 the car continues; short of it, it brakes to
    /// the line. Example: state MovingUpAfterFirstOnRedCopy2 at z -25 leads to DecreaseSpeed and a
    /// stop at -15.
    /// </summary>
    public void StartSlowing()
    {
        if (crashB)
            return;
        if (currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12
            || currentVehState == VehState.MovingUpAfterFirstOnRed)
        {
            if (transform.position.z >= -15f)
            {
                MovingUpContinue();
            }
            else
            {
                DecreaseSpeed();
            }
        }
    }

    /// <summary>
    /// The brake ends exactly on the stop line at -15, where OnRedLightStopped1st takes over.
    /// </summary>
    void DecreaseSpeed()
    {
        if (crashB)
            return;

        decreaseBool = true;
        BreakeiTween();
        currentVehState = VehState.DecreaseSpeed;
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -15);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "OnRedLightStopped1st");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Publishes this car as the front car and its speed as the speed the queued cars adopt.
    /// </summary>
    void OnRedLightStopped1st()
    {
        if (crashB)
            return;
        currentVehState = VehState.OnRedLightStopped1st;
        stoppedOnce = true;
        GV.V1UPf = gameObject;
        GV.v1speed = speed;
        GetComponent<SpeedControll>().SetSpeed(speed);
        GV.VehUp1RedLightCount++;
		// The next car is spawned only once this one has stopped; CreateNewV1 latches createdNext, so
		// it asks once.
		GetComponent<SpeedControll>().CreateNewV1();
        GetComponent<SpeedControll>().SetCreatedNext(true);
    }

    /// <summary>
    /// The guard stops a repeated call from restarting the tween and repeating the SpeedControll
    /// and GV side effects.
    /// </summary>
    void MovingUpContinue()
    {
        if (crashB)
            return;
        if (currentVehState == VehState.MovingUpContinue)
            return;

        currentVehState = VehState.MovingUpContinue;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", 50);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingToExit");
        iTween.MoveTo(gameObject, args);
        GetComponent<DisableKinematic>().DisableKin();
        GetComponent<SpeedControll>().WaitRandomSecondVeh1UpF();
        GV.V1UPf = gameObject;
    }

    /// <summary>
    /// End of a run: releases the lane for "UP1", requests the next car, counts this one and fades
    /// it out.
    /// </summary>
    void DestroyF()
    {
        if (crashB)
            return;
        GetComponent<DisableKinematic>().EnableKin();
        GetComponent<SpeedControll>().DisableTruck("UP1");
		GetComponent<SpeedControll>().CreateNewV1();
		GV.AmountCars++;
        GetComponent<SpeedControll>().TFFadeOut();
    }

    /// <summary>
    /// Entered when the flag turns true while braking or stopped: at or past -15 the car pulls away
    /// from the line, otherwise it keeps rolling.
    /// </summary>
    void If_z20()
    {
        if (crashB)
            return;
        GetComponent<DisableKinematic>().DisableKin();
        if (transform.position.z >= -15f)
        {

            ContinueFromStop();
        }
        else
        {
            ContinueFromMoving();
        }
    }

    /// <summary>
    /// Targets z 55, but Update switches to MovingToExit at 38, before the ease-out slows the car
    /// much.
    /// </summary>
    void ContinueFromMoving()
    {
        if (crashB)
            return;
        GV.V1UPf = gameObject;
        GetComponent<SpeedControll>().WaitRandomSecondVeh1UpF();
        currentVehState = VehState.ContinueFromMoving;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", 55);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingToExit");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Eases in toward -10, but Update hands over at -11, so ContinueFromMoving starts just before
    /// this tween would finish.
    /// </summary>
    void ContinueFromStop()
    {
        if (crashB)
            return;
        GV.V1UPf = gameObject;
        GetComponent<SpeedControll>().WaitRandomSecondVeh1UpF();
        currentVehState = VehState.ContinueFromStop;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -10);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeInSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "ContinueFromMoving");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Same start as ContinueFromStop, but it ends the run at -10 through DestroyF rather than
    /// continuing to the exit.
    /// </summary>
    void ContinueFromStop2()
    {
        if (crashB)
            return;
        GetComponent<SpeedControll>().WaitRandomSecondVeh1UpF();
        currentVehState = VehState.ContinueFromStop2;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", -10);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.easeOutSine);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, args);
    }

    /// <summary>
    /// Linear run to z 90 at constant speed, then DestroyF; Update does not react in this state.
    /// </summary>
    void MovingToExit()
    {
        if (crashB)
            return;
        currentVehState = VehState.MovingToExit;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", 90);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "DestroyF");
        iTween.MoveTo(gameObject, args);
        GetComponent<DisableKinematic>().DisableKin();
        GetComponent<SpeedControll>().WaitRandomSecondVeh1UpF();
    }

    /// <summary>
    /// Repeats Update's state check, so a call in any other state does nothing.
    /// </summary>
    void ContinueMoving()
    {
        if (crashB)
            return;
        if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed)
        {
            If_z20();

        }
    }

    /// <summary>
    /// Stops motion for good: the flag blocks Update and all pending callbacks, and the lane is
    /// released for "UP1".
    /// </summary>
    public void Crash()
    {
        crashB = true;
        BreakeiTween();
		GetComponent<DisableKinematic>().EnableKin();
		GetComponent<SpeedControll>().DisableTruck("UP1");

    }

    /// <summary>
    /// Not guarded by crashB; takes its speed from SpeedControll, and Update switches to
    /// MovingToExit once z reaches 38.
    /// </summary>
    public void StopCollision()
    {
        speed = GetComponent<SpeedControll>().speed;
        currentVehState = VehState.StopCollision;
        BreakeiTween();
        Hashtable args = new Hashtable();
        args.Add("orientToPath", true);
        args.Add("z", 90);
        args.Add("speed", speed);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", gameObject.name);
        args.Add("oncomplete", "MovingToExit");
        iTween.MoveTo(gameObject, args);

    }

    /// <summary>
    /// The first chain handles driving and queue states; the later if is evaluated separately, so
    /// the second and third stop states are checked every frame as well.
    /// </summary>
    void Update()
    {
        if (crashB)
            return;
        if (currentVehState == VehState.MovingUpAfterFirstOnRed)
        {
            if (transform.position.z >= -15f)
            {
                StartSlowing();
            }
        }
        else if (currentVehState == VehState.StopCollision)
        {
            if (transform.position.z >= 38f)
            {
                MovingToExit();
            }
        }
        else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed)
        {
            if (GV.VU1MoveFromRed)
                ContinueMoving();
        }
        else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue)
        {
            if (transform.position.z >= 38f)
            {

                MovingToExit();
            }
        }
        else if (currentVehState == VehState.ContinueFromStop)
        {
            if (transform.position.z >= -11f)
            {
                ContinueFromMoving();
            }
        }
            else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1)
            {
                if (GV.VU1MoveFromRed != MoveToStartPositiononPath1BoolToChange)
                {
                    MoveToStartPositiononPath1BoolToChange = GV.VU1MoveFromRed;
                    State2();
                }
            }
            else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2)
            {
                if (GV.VU1MoveFromRed != MoveToStartPositiononPath2ToChange)
                {
                    MoveToStartPositiononPath2ToChange = GV.VU1MoveFromRed;
                    State2Copy();
                }
            }
            else if(currentVehState == VehState.MovingUpTo2ndQueue)
            {
                if (GV.VU1MoveFromRed)
                {
                    // Setting None first makes this branch fire once; otherwise Wait1Sec would
                    // restart its tween every frame.
                    currentVehState = VehState.None;
                    Wait1Sec();
                }
            }
        else if (currentVehState == VehState.MovingUpTo3ndQueue)
        {
            if (GV.VU1MoveFromRed)
            {
                currentVehState = VehState.None;
                Wait2Sec();
            }
        }
        else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2)
        {
            // While the flag is false the car re-checks its queue place every frame until a latch
            // or state change stops it; while true it keeps going and only acts at the line.
            if (!GV.VU1MoveFromRed)
            {
                CheckBeforeSemaforAmount();
            }
            else
            {
                if (transform.position.z >= -15f)
                {
                    StartSlowing();
                }
            }
        }
        else if (currentVehState == VehState.Wait2Sec)
        {
            // A move past -19 is taken as the car having left the third spot.
            if (gameObject.transform.position.z > -19f)
            {
                CheckIfFinallyStopped24();
            }
        }
        // Reached even when the first chain already ran this frame; the None assignments below
        // again keep each wait call to a single frame.
        if (currentVehState == VehState.OnRedLightStopped2nd)
        {
            if (GV.VU1MoveFromRed)
            {
                currentVehState = VehState.None;
                Wait1Second();
            }
        }
        else if (currentVehState == VehState.OnRedLightStopped3rd)
        {
            if (GV.VU1MoveFromRed)
            {
                currentVehState = VehState.None;
                Wait2Seconds();
            }
        }
    }
}
