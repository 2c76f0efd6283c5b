/*
 * Moves one pooled car of the Up2 lane through chained iTween moves, where each move names the
 * method iTween calls when it ends, while Update watches position and the shared GV.VU2MoveFromRed
 * flag to switch moves midway. OnEnable resets the car and picks its route from
 * GV.VehUp2RedLightCount: 0 drives through, 1 takes the second queue place at z -22 as GV.V2UPa,
 * and 2 takes the third at -29 as GV.V2UPb. Queue stops raise that count, and the first stop
 * publishes GV.V2UPf and GV.v2speed for the cars behind it. DestroyF returns the car to the pool,
 * and Crash freezes it.
 */
using UnityEngine;

public class VehicleUp2 : MonoBehaviour {
    /// <summary>
    /// Tween speed in units per second: a random 4 to 8 times the SpeedControll multiplier on
    /// spawn, replaced by GV.v2speed once the car joins a red-light queue.
    /// </summary>
    private float speed;
    private float multi;
    private bool stoppedOnce;
    /// <summary>
    /// Chooses the Update branch each frame; each move method sets the state that matches its tween
    /// before starting it.
    /// </summary>
    public VehState currentVehState = VehState.None;
    private GlobalVariables GV;
    /// <summary>
    /// Snapshot of GV.VU2MoveFromRed for the path1 states, refreshed when a path1 move starts and
    /// whenever Update acts on a change.
    /// </summary>
    private bool MoveToStartPositiononPath1BoolToChange;
    /// <summary>
    /// True from MovingUpTo2ndQueue until OnRedLightStopped2nd or CheckIfFinallyStopped20 clears
    /// it, and while it holds it also blocks CheckBeforeSemaforAmount.
    /// </summary>
    private bool MovingTo2ndBool;
    /// <summary>
    /// The same snapshot for the path2 states.
    /// </summary>
    private bool MoveToStartPositiononPath2ToChange;
    /// <summary>
    /// Set when DecreaseSpeed starts the stop and cleared only by OnEnable; while it holds,
    /// CheckBeforeSemaforAmount does nothing.
    /// </summary>
    private bool decreaseBool;
    /// <summary>
    /// Set by Crash; every step method and Update return at once while it holds, so iTween
    /// callbacks that still arrive move nothing. OnEnable clears it for the car's next use.
    /// </summary>
    private bool crashB;

    // Use this for initialization
    void Start () {
   
    }

    /// <summary>
    /// GV is cached here because OnEnable uses it, and OnEnable runs before Start on each
    /// activation.
    /// </summary>
    void Awake()
    {
        //Cache refrences
        GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
    }


      
    public void BreakeiTween()
    {
        // All moves are named after the game object, so this ends the running tween before a new
        // one starts; without it two tweens would both drive the position.
        iTween.StopByName (gameObject.name);
    }


    void OnEnable()
    {
        crashB = false;
        decreaseBool = false;
        MovingTo2ndBool = false;
        currentVehState = VehState.None;
        BreakeiTween ();

        speed = Random.Range (4f, 8f);
        gameObject.tag = "VU2";
        GetComponent<SpeedControll> ().createdNextToFalse ();
        transform.eulerAngles = Vector3.zero;
        // Each reuse restarts from the same spawn point behind the queue, at z about -43.7, facing
        // +z after the angles are reset above.
        transform.localPosition = new Vector3(4.829149f, 0.456194f, -43.73887f);
        GetComponent<SpeedControll>().SetFurtherPosition();
        GetComponent<DisableKinematic>().EnableKin();
        // SetCarMultiplyer must run before carSpeedMultiplyer is read on the next line.
        GetComponent<SpeedControll>().SetCarMultiplyer();
        multi = GetComponent<SpeedControll>().carSpeedMultiplyer;
        // Example: a draw of 6 with a multiplier of 1.5 gives a tween speed of 9, which
        // SpeedControll also receives.
        speed = speed * multi;
        GetComponent<SpeedControll>().SetSpeed(speed);
        // The number of cars already queued at the red light picks the route: 0 drives through, 1
        // takes the second place, 2 the third; any other value starts no move and leaves the car
        // at the spawn point.
        switch (GV.VehUp2RedLightCount)
        {
            case 0:
                MoveToStartPosition();

                break;
            case 1:
                MoveToStartPositiononPath1();

                break;
            case 2:
                MoveToStartPositiononPath2();
                break;
        }
    }

    void MoveToStartPositiononPath1()
    {
        if (crashB)
            return;
        // Claims the second queue place before the move, so CheckBeforeSemaforAmount and the third
        // car's checks see this car in V2UPa while it is still moving.
        GV.V2UPa = gameObject;
        MoveToStartPositiononPath1BoolToChange = GV.VU2MoveFromRed;
        currentVehState = VehState.MoveToStartPositiononPath1;
        BreakeiTween();
       
        // Drives to z -35, then SetV2Upa moves the car on to the second queue place at -22.
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -35, "speed", speed, "easetype", iTween.EaseType.easeInSine, "name", gameObject.name, "oncomplete", "SetV2Upa"));

    }
    void SetV2Upa()
    {
        if (crashB)
            return;
        GV.V2UPa = gameObject;
       MovingUpTo2ndQueue ();
    }

    void SetV2Upb()
    {
        if (crashB)
            return;
        GV.V2UPb = gameObject;
        MovingUpTo3ndQueue ();
    }

    /// <summary>
    /// Runs when GV.VU2MoveFromRed changes during a path1 approach: if it turned true, the car
    /// restarts toward -35 at constant speed; if it turned false, the queue-place checks decide.
    /// </summary>
    void State2()
    {
        if (crashB)
            return;
        if (GV.VU2MoveFromRed)
        {
            MoveToStartPositionWithoutPath1();
        }
        else
        {
            CheckBeforeSemaforAmount();
        }
    }

    /// <summary>
    /// The path2 twin of State2, whose restart ends in SetV2Upb instead.
    /// </summary>
    void State2Copy()
    {
        if (crashB)
            return;
        if (GV.VU2MoveFromRed)
        {
            MoveToStartPositionWithoutPath2();
        }
        else
        {
            CheckBeforeSemaforAmount();
        }
    }



	void MoveToStartPositionWithoutPath1()
	{
		if (crashB)
            return;
		MoveToStartPositiononPath1BoolToChange = GV.VU2MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath1;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -35, "speed", speed, "easetype", iTween.EaseType.linear,"name", gameObject.name, "oncomplete", "SetV2Upa"));

	}

	void MoveToStartPositionWithoutPath2()
	{
		if (crashB)
            return;
		MoveToStartPositiononPath2ToChange = GV.VU2MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath2;
        BreakeiTween();
       iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -35, "speed", speed, "easetype", iTween.EaseType.linear,"name", gameObject.name, "oncomplete", "SetV2Upb"));
	    
	}


    /// <summary>
    /// Routes by the queue place held: V2UPa goes to State1, V2UPb to F3rdOnlyOneOrSecond, and any
    /// other car does nothing. It returns early while the car is braking to the first stop or
    /// moving up to the second place.
    /// </summary>
    void CheckBeforeSemaforAmount()
    {
        if (crashB)
            return;
        if (decreaseBool || MovingTo2ndBool)
            return;

        if (GV.V2UPa == gameObject)
        {
            State1();
           
        }
        else if (GV.V2UPb == gameObject)
        {
            F3rdOnlyOneOrSecond();
               
        }

    }


    /// <summary>
    /// Behind -35 the car first finishes its approach. Past it, StartSlowing acts only in the three
    /// moving-up states, so in the approach states this branch does nothing.
    /// </summary>
    void State1()
    {
        if (crashB)
            return;
        if (this.transform.position.z <= -35)
        {
            MoveToStartPositionCopy();
        }
        else
        {
            StartSlowing();
        }
    }


    void MoveToStartPositionCopy()
    {
        if (crashB)
            return;
        currentVehState = VehState.MoveToStartPositionCopy;
        BreakeiTween();
        // Ends in MovingUpAfterFirstOnRed, so a car that reaches -35 this way drives through like
        // an unqueued car.
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false, "z", -35, "speed", speed, "easetype", iTween.EaseType.linear,"name", gameObject.name, "oncomplete", "MovingUpAfterFirstOnRed"));
    }

 

    /// <summary>
    /// If the second car is at or behind z -15, this car takes the second place through State1Copy,
    /// whose branches both end in SetV2Upa; otherwise State1 applies.
    /// </summary>
    void F3rdOnlyOneOrSecond()
    {
        if (crashB)
            return;
        // This reads V2UPa's position, so V2UPa must already be assigned or this throws.
        if (GV.V2UPa.transform.position.z <= -15)
        {
            State1Copy();
        }
        else
        {
            State1();
        }
    }



    void State1Copy()
    {
        if (crashB)
            return;
        if (this.transform.position.z <= -35)
        {
            MoveToStartPositionWithoutPath1();
        }
        else
        {
            SetV2Upa();
        }
    }

	void MovingUpTo2ndQueue()
	{
		if (crashB)
            return;
		MovingTo2ndBool = true;
		currentVehState = VehState.MovingUpTo2ndQueue;
        BreakeiTween();
        // Stops at z -22, the second place, after which State3 checks where the first car is.
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false, "z", -22, "speed", speed, "easetype", iTween.EaseType.easeOutSine,"name", gameObject.name, "oncomplete", "State3"));
	}

	void MovingUpTo3ndQueue()
	{
		if (crashB)
            return;
		currentVehState = VehState.MovingUpTo3ndQueue;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false, "z", -29, "speed", speed, "easetype", iTween.EaseType.easeOutSine,"name", gameObject.name, "oncomplete", "OnRedLightStopped3rd"));
	}

	void State3()
	{
		if (crashB)
            return;
		// V2UPf must be set by a car that stopped or moved on earlier, otherwise this throws.
		if (GV.V2UPf.transform.position.z <= -15)
		{
			OnRedLightStopped2nd();
		}
		else
		{
			CheckIfFinallyStopped20();
		}
	}


	void OnRedLightStopped2nd()
	{
		if (crashB)
            return;
		// Clears the flag that blocked CheckBeforeSemaforAmount during the move up.
		MovingTo2ndBool = false;
		currentVehState = VehState.OnRedLightStopped2nd;
		stoppedOnce = true;
		GetComponent<SpeedControll>().PlayHornOnQueue();
		speed = GV.v2speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		// Raising the count to 2 and spawning the next car sends that car to the third place in
		// its OnEnable.
		GV.VehUp2RedLightCount++;
		GetComponent<SpeedControll>().CreateNewV2();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}



	void OnRedLightStopped3rd()
	{
		if (crashB)
            return;
		currentVehState = VehState.OnRedLightStopped3rd;
		stoppedOnce = true;
		GetComponent<SpeedControll>().PlayHornOnQueue();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed = GV.v2speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		// Raises the count to 3; unlike the first and second stops, no CreateNewV2 call follows.
		GV.VehUp2RedLightCount++;

	}

	/// <summary>
	/// After the move to the second place: at or past z -22, ShouldSlow picks the move from the
	/// first car's position; behind it, the car runs straight on to -10. Both moves end in
	/// ContinueFromMoving.
	/// </summary>
	public void CheckIfFinallyStopped20()
	{
		if (crashB)
            return;
		MovingTo2ndBool = false;
		if (gameObject.transform.position.z >= -22)
		{
			ShouldSlow();

		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}

	/// <summary>
	/// The same check for the third place at z -29, where ShouldSlowCopy judges by the second car,
	/// V2UPa.
	/// </summary>
	public void CheckIfFinallyStopped24()
	{
		if (crashB)
            return;
		if (gameObject.transform.position.z >= -29)
		{
			ShouldSlowCopy();

		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}


	/// <summary>
	/// Runs on to z -10 and then to ContinueFromMoving. Meanwhile Update sends the car on at -15
	/// while the light flag holds, or back to the queue checks when the flag drops.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2()
	{
		if (crashB)
            return;
        currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -10, "speed", speed, "easetype", iTween.EaseType.easeOutSine,  "name",gameObject.name, "oncomplete", "ContinueFromMoving"));
		
	}

	/// <summary>
	/// Pulls off at the queue speed with ease-in, where MovingUpAfterFirstOnRedCopy2 keeps the
	/// current speed with ease-out.
	/// </summary>
	public void MovingUpAfterFullStopOnRed12()
	{
		if (crashB)
            return;
		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		speed = GV.v2speed;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -10, "speed", speed, "easetype", iTween.EaseType.easeInSine, "name", gameObject.name, "oncomplete", "ContinueFromMoving"));
	}


	/// <summary>
	/// With V2UPf at or behind z -15 the car takes the easing-in move at GV.v2speed; otherwise it
	/// takes the easing-out move at its current speed.
	/// </summary>
	void ShouldSlow()
	{
		if (crashB)
            return;
		if (GV.V2UPf.transform.position.z <= -15)
		{
			MovingUpAfterFullStopOnRed12();

		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}

	/// <summary>
	/// The same choice for the third place, judged by V2UPa at -20 instead of V2UPf at -15.
	/// </summary>
	void ShouldSlowCopy()
	{
		if (crashB)
            return;
		if (GV.V2UPa.transform.position.z <= -20)
		{
			MovingUpAfterFullStopOnRed12();

		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}

	/// <summary>
	/// Runs when the light flag turns true during the move to the second place: the car resumes
	/// toward -22 at GV.v2speed. The move names no oncomplete and Update has set the state to None,
	/// so nothing in this class moves the car on from here.
	/// </summary>
	void Wait1Sec()
	{
		if (crashB)
            return;
		GetComponent<SpeedControll>().Wait1SecondF();
		speed = GV.v2speed;

     
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false, "z", -22, "speed", speed, "easetype", iTween.EaseType.easeOutSine, "name", gameObject.name));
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
	/// Unlike Wait1Sec, this sets the Wait2Sec state, so Update calls CheckIfFinallyStopped24 once
	/// the car is past z -19.
	/// </summary>
	void Wait2Sec()
	{
		if (crashB)
            return;
		currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll>().Wait2SecondsF();
		speed = GV.v2speed;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", false, "z", -29, "speed", speed, "easetype", iTween.EaseType.easeOutSine, "name", gameObject.name));
	}


	/// <summary>
	/// Claims the third queue place in V2UPb and drives to -35; SetV2Upb then moves the car up to
	/// -29.
	/// </summary>
	void MoveToStartPositiononPath2()
	{
		if (crashB)
            return;
		GV.V2UPb = gameObject;
		MoveToStartPositiononPath2ToChange = GV.VU2MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath2;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -35, "speed", speed, "easetype", iTween.EaseType.easeInSine, "name", gameObject.name, "oncomplete", "SetV2Upb"));
      
	}

	/// <summary>
	/// Unqueued route: to -35, then on toward 55, with Update acting from z -15 on.
	/// </summary>
	void MoveToStartPosition()
	{
		if (crashB)
            return;
        BreakeiTween();

        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -35, "speed", speed, "easetype", iTween.EaseType.easeInSine,"name", gameObject.name, "oncomplete", "MovingUpAfterFirstOnRed"));
		
	}

	void MovingUpAfterFirstOnRed()
	{
		if (crashB)
            return;
        BreakeiTween();
        currentVehState = VehState.MovingUpAfterFirstOnRed;
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 55, "speed",  speed, "easetype", iTween.EaseType.easeOutSine,"name", gameObject.name,"oncomplete", "DestroyF"));
	}

	/// <summary>
	/// Acts only in the three moving-up states: from z -15 on the car drives on, and before that it
	/// brakes to a stop at -15. Example: called at z -20 in MovingUpAfterFirstOnRed, it starts
	/// DecreaseSpeed.
	/// </summary>
	public void StartSlowing()
	{
		if (crashB)
            return;
		if(currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed)
		{
			if(transform.position.z >= -15)
			{
				MovingUpContinue();
			}
			else
			{
				DecreaseSpeed();
			}
		}


	}

	void DecreaseSpeed()
	{
		if (crashB)
            return;
		decreaseBool = true;
        BreakeiTween();
        currentVehState = VehState.DecreaseSpeed;
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -15, "speed",  speed, "easetype", iTween.EaseType.easeOutSine,"name", gameObject.name, "oncomplete", "OnRedLightStopped1st"));
	}


	void OnRedLightStopped1st()
	{
		if (crashB)
            return;
		currentVehState = VehState.OnRedLightStopped1st;
		stoppedOnce = true;
		GV.V2UPf = gameObject;
		// The first stopped car publishes its object and speed. The later queue steps read V2UPf
		// and v2speed from here.
		GV.v2speed = speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
        // A count of 1 plus the new car sends that car to the second place.
        GV.VehUp2RedLightCount++;
        GetComponent<SpeedControll>().CreateNewV2();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}


	void MovingUpContinue()
	{
		if (crashB)
            return;
        // Returning here keeps a repeated call from restarting the tween or rerunning the calls
        // below.
        if (currentVehState == VehState.MovingUpContinue)
            return;
		currentVehState = VehState.MovingUpContinue;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 50, "speed", speed, "easetype", iTween.EaseType.easeOutSine,"name", gameObject.name, "oncomplete", "MovingToExit"));
		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
		// Takes over V2UPf, so the cars behind judge their moves by this car as it leaves.
		GV.V2UPf = gameObject;
	}




	

	/// <summary>
	/// End of every route: frees a spawn slot, counts the car as passed in GV.AmountCars, which
	/// CarText shows, and hands it back to the pool on the SpawnManager object before deactivating
	/// it. GetChild(0) throws if the car has no child at this point.
	/// </summary>
	void DestroyF()
	{
		if (crashB)
            return;
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
		GV.SpawnedUp2--;
		GV.AmountCars++;
        Destroy(transform.GetChild(0).gameObject);
        GameObject.Find("SpawnManager").GetComponent<WaitRandomSeconds>().AddToUp2sArray(gameObject);
        gameObject.SetActive(false);
    }
		


	/// <summary>
	/// Runs when the light flag turns true for a car braking to or standing at the first place.
	/// Kinematic is turned off first; from z -15 on the car starts from a stop, and before that it
	/// keeps moving.
	/// </summary>
	void If_z20()
	{
		if (crashB)
            return;
		GetComponent<DisableKinematic>().DisableKin ();
		if (transform.position.z >= -15) {
			ContinueFromStop ();

		} else 
		{
			ContinueFromMoving ();
		}
	}


	void ContinueFromMoving()
	{
		if (crashB)
            return;
		GV.V2UPf = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2UpF ();
		currentVehState = VehState.ContinueFromMoving;
        BreakeiTween();
        iTween.MoveTo(gameObject,iTween.Hash("orientToPath", true, "z", 55, "speed", speed, "easetype", iTween.EaseType.easeOutSine, "name", gameObject.name, "oncomplete", "MovingToExit"));
	}

	void ContinueFromStop()
	{
		if (crashB)
            return;
		GV.V2UPf = gameObject;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2UpF ();
		currentVehState = VehState.ContinueFromStop;
        BreakeiTween();
        // Update switches to ContinueFromMoving at z -11, before this tween to -10 ends.
        iTween.MoveTo(gameObject,iTween.Hash("orientToPath", true, "z", -10, "speed", speed, "easetype", iTween.EaseType.easeInSine,"name", gameObject.name, "oncomplete", "ContinueFromMoving"));
	}

	void ContinueFromStop2()
	{
		if (crashB)
            return;
		GetComponent<SpeedControll> ().WaitRandomSecondVeh2UpF ();
		currentVehState = VehState.ContinueFromStop2;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", -10, "speed", speed, "easetype", iTween.EaseType.easeOutSine, "name", gameObject.name, "oncomplete", "DestroyF"));
	}

	void MovingToExit()
	{
		if (crashB)
            return;
		// Setting this state stops the Update branches that call MovingToExit from restarting it
		// every frame.
		currentVehState = VehState.MovingToExit;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 90, "speed",  speed, "easetype", iTween.EaseType.linear, "name", gameObject.name,"oncomplete", "DestroyF"));
		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
	}

	void ContinueMoving()
	{
		if (crashB)
            return;
		if(currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed)
		{
			If_z20();
		}
	}


    /// <summary>
    /// Freezes the car where it stands; only OnEnable undoes it.
    /// </summary>
    public void Crash()
    {
        crashB = true;
        BreakeiTween();
    }


    /// <summary>
    /// Unlike the step methods it has no crashB check. It keeps the speed SpeedControll had and
    /// drives straight to z 90.
    /// </summary>
    public void StopCollision()
    {
        //Speed is the current speed before stop
        speed = GetComponent<SpeedControll>().speed;
        currentVehState = VehState.StopCollision;
        BreakeiTween();
        iTween.MoveTo(gameObject, iTween.Hash("orientToPath", true, "z", 90, "speed", speed,   "easetype", iTween.EaseType.linear,  "name",gameObject.name, "oncomplete", "MovingToExit"));
    }

    // Update is called once per frame
    void Update () {

        if (crashB)
            return;

        if (currentVehState == VehState.MovingUpAfterFirstOnRed)
		{
			// A car driving through reaches this at z -15, where StartSlowing finds it past the
			// stop line and sends it on through MovingUpContinue.
			if(transform.position.z >= -15)
			{
				StartSlowing();
			}

		}
        else if (currentVehState == VehState.StopCollision)
        {
            // At z 38, MovingToExit restarts the run to 90 with kinematic off.
            if(transform.position.z >= 38)
            {
                MovingToExit();
            }
        }

        else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed)
        {
            // A car braking to or standing at the first place moves off as soon as the flag turns
            // true.
            if (GV.VU2MoveFromRed)
            {
                ContinueMoving();

            }

        }


        else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue) {
			if(transform.position.z >= 38)
			{
				MovingToExit();
			}


		}
		else if (currentVehState == VehState.ContinueFromStop)
		{
			if(transform.position.z >= -11)
			{
				ContinueFromMoving();
			}
		}

        //Only for 2nd, 3th, 4th....
        else if(currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1 )
        {
            // The snapshot taken when the move started lets this branch react only when
            // VU2MoveFromRed changes, not every frame it holds a value.
            if(GV.VU2MoveFromRed != MoveToStartPositiononPath1BoolToChange)
            {
                MoveToStartPositiononPath1BoolToChange = GV.VU2MoveFromRed;
                State2();
            }
        }

        else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2)
        {
            if (GV.VU2MoveFromRed != MoveToStartPositiononPath2ToChange)
            {
                MoveToStartPositiononPath2ToChange = GV.VU2MoveFromRed;
                State2Copy();
            }
        }


        //Only for 2nd, 3th
        else if (currentVehState == VehState.MovingUpTo2ndQueue)
        {
            if(GV.VU2MoveFromRed)
            {
                // Setting the state to None first makes this branch run only once.
                currentVehState = VehState.None;
                Wait1Sec();
            }
        }

        else if (currentVehState == VehState.MovingUpTo3ndQueue)
        {
            if (GV.VU2MoveFromRed)
            {
                currentVehState = VehState.None;
                
                Wait2Sec();

            }
        }


        else if(currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2)
        {
            if(!GV.VU2MoveFromRed)
            {
                // With the flag false the queue checks run every frame; with it true, StartSlowing
                // at z -15 or beyond sends the car on through MovingUpContinue.
                CheckBeforeSemaforAmount();
            }
            else if(transform.position.z >= -15)
            {
                StartSlowing();
            }
        }

        else if(currentVehState == VehState.Wait2Sec)
        {
            if(gameObject.transform.position.z > -19)
            {
                CheckIfFinallyStopped24();
            }
        }




        // This separate if chain is checked every frame after the one above, and the queue-stop
        // states appear only here.
        if(currentVehState == VehState.OnRedLightStopped2nd)
        {
            if(GV.VU2MoveFromRed)
            {
                // Clearing the state first makes the SpeedControll wait start only once.
                currentVehState = VehState.None;
                Wait1Second();
            }
        }
       
        else if(currentVehState == VehState.OnRedLightStopped3rd)
        {
            if(GV.VU2MoveFromRed)
            {
                currentVehState = VehState.None;
                Wait2Seconds();
            }
        }



	}


    /// <summary>
    /// Apart from None, each member is set by the method of the same name.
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
        StopCollision,
    };
}
