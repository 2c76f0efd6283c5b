/*
 * Drives one vehicle down a lane by chaining iTween moves along z. Each move names its successor
 * through "oncomplete", and Update polls the shared GlobalVariables each frame to divert the
 * chain. The shared values are the VD1MoveFromRed flag, the V1Da, V1Db and V1Df slots, and
 * vd1speed. currentVehState records which move is running, so Update knows which condition to
 * test. Each move is tagged with gameObject.name, so BreakeiTween cancels the running move before
 * the next one starts. Once Crash sets crashB, nearly every step returns at once.
 */
using UnityEngine;
using System.Collections;

public class FTDown1 : MonoBehaviour 
{
	/// <summary>
	/// Speed handed to every iTween move. It is random on enable, replaced by GV.vd1speed in the
	/// queue states, and read from SpeedControll in StopCollision.
	/// </summary>
	private float speed;
	private float multi;
	private bool stoppedOnce;
	/// <summary>
	/// None is only set by Update just before a wait call, so that branch fires on one frame only.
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
	}
	public VehState currentVehState;
	private GlobalVariables GV;
	/// <summary>
	/// Last value of GV.VD1MoveFromRed seen during a path-1 approach. Update compares it with the
	/// live flag and calls State2 when they differ.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange;
	/// <summary>
	/// True while moving to the 2nd queue spot. While set, CheckBeforeSemaforAmount does nothing;
	/// it is cleared on arrival at OnRedLightStopped2nd or CheckIfFinallyStopped20.
	/// </summary>
	private bool MovingTo2ndBool;
	private bool MoveToStartPositiononPath2ToChange;
	/// <summary>
	/// Set by DecreaseSpeed and cleared only in OnEnable, so after slowing to the line this run
	/// never re-enters CheckBeforeSemaforAmount.
	/// </summary>
	private bool decreaseBool;
	/// <summary>
	/// When true, pending oncomplete callbacks and Update return without starting a move.
	/// </summary>
	bool crashB;
	void Start ()
	{
	}
	void Awake()
	{
		// Nearly every method reads GV, so the "GlobalVariables" object must exist when this
		// component wakes.
		GV = GameObject.Find ("GlobalVariables").GetComponent<GlobalVariables> ();
	}
	public void BreakeiTween()
	{
		// Stops the tween carrying this object's name, which every move here uses.
		iTween.StopByName (gameObject.name);
	}
	void OnEnable()
	{
		// The truck is reused, so its flags are reset before any move starts.
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;
		GetComponent<SpeedControll>().FTFadeIn();
		GetComponent<SpeedControll>().createdNextToFalse();

		// A value in 5 to 6 that all later moves use until a queue state overwrites it.
		speed = Random.Range (5f, 6f);	
		GetComponent<SpeedControll>().SetSpeed(speed);
		MoveToStartPosition ();
	}

	/// <summary>
	/// First leg, to (-5, 0.456..., 35). When it completes, MovingUpAfterFirstOnRed runs through
	/// the crossing.
	/// </summary>
	void MoveToStartPosition()
	{
		if(crashB)
		{
			return;
		}
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		//x -5
		//y 0,4561939
		args.Add("x",-5f);
		args.Add("y",0.4561939f);
		//z 35
		args.Add("z",35);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeInSine);
		args.Add("name",gameObject.name);
		// iTween calls the named method on this GameObject when the move ends, which is how the
		// legs chain.
		args.Add("oncomplete","MovingUpAfterFirstOnRed");
		iTween.MoveTo (gameObject, args);
	}
	void MovingUpAfterFirstOnRed()
	{
		if(crashB)
		{
			return;
		}
		BreakeiTween ();
		// In this state Update calls StartSlowing once z reaches 15 or less, so the run toward -55
		// can be diverted at the line.
		currentVehState = VehState.MovingUpAfterFirstOnRed;
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		//x -5
		//y 0,4561939
		args.Add("x",-5f);
		args.Add("y",0.4561939f);
		args.Add("z",-55);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","DestroyF");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Normal end of a run. Through SpeedControll it disables this truck under "D1", asks for the
	/// next vehicle and fades out; GV.AmountCars counts the car.
	/// </summary>
	void DestroyF()
	{
		if(crashB)
		{
			return;
		}
		GetComponent<DisableKinematic>().EnableKin();
		GetComponent<SpeedControll>().DisableTruck("D1");
		GetComponent<SpeedControll>().CreateNewVD1 ();
		GV.AmountCars ++;
		GetComponent<SpeedControll> ().TFFadeOut ();

	}
	/// <summary>
	/// Sets crashB before stopping the tween, so a callback already queued finds the flag set.
	/// Unlike DestroyF, it neither counts the car nor asks for a new one.
	/// </summary>
	public void Crash()
	{
		crashB = true;
		BreakeiTween ();
		GetComponent<DisableKinematic>().EnableKin();
		GetComponent<SpeedControll>().DisableTruck("D1");

	}
	/// <summary>
	/// Claims the V1Da slot and snapshots the light flag, so Update can spot a change during this
	/// move to z 35. Only z is given.
	/// </summary>
	void MoveToStartPositiononPath1()
	{
		if(crashB)
		{
			return;
		}
		GV.V1Da = gameObject;
		MoveToStartPositiononPath1BoolToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath1;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",35);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeInSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","SetV2Upa");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Re-claims V1Da, then takes the 2nd queue spot at z 22.
	/// </summary>
	void SetV2Upa()
	{
		if(crashB)
		{
			return;
		}
		GV.V1Da = gameObject;
		MovingUpTo2ndQueue ();
	}
	/// <summary>
	/// Claims V1Db and takes the 3rd queue spot at z 29.
	/// </summary>
	void SetV2Upb()
	{
		if(crashB)
		{
			return;
		}
		GV.V1Db = gameObject;
		MovingUpTo3ndQueue ();
	}
	/// <summary>
	/// Runs when the flag flipped during a path-1 approach. If it is now set, the approach restarts
	/// with linear easing; otherwise the queue position is rechecked.
	/// </summary>
	void State2()
	{
		if(crashB)
		{
			return;
		}
		if(GV.VD1MoveFromRed)
		{
			MoveToStartPositionWithoutPath1();

		}
		else
		{
			CheckBeforeSemaforAmount ();
		}
	}
	void State2Copy()
	{
		if(crashB)
		{
			return;
		}
		if(GV.VD1MoveFromRed)
		{
			MoveToStartPositionWithoutPath2();

		}
		else
		{
			CheckBeforeSemaforAmount ();
		}
	}
	/// <summary>
	/// Same target and state handling as MoveToStartPositiononPath1, but with linear easing and no
	/// V1Da claim at the start.
	/// </summary>
	void MoveToStartPositionWithoutPath1()
	{
		if(crashB)
		{
			return;
		}
		MoveToStartPositiononPath1BoolToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",35);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","SetV2Upa");
		iTween.MoveTo (gameObject, args);
	}
	void MoveToStartPositionWithoutPath2()
	{
		if(crashB)
		{
			return;
		}
		MoveToStartPositiononPath2ToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",35);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","SetV2Upb");
		iTween.MoveTo (gameObject, args);
	}		
	/// <summary>
	/// Returns while slowing to the line or moving to the 2nd spot, so no move is restarted midway.
	/// A car in neither V1Da nor V1Db gets no new move.
	/// </summary>
	void CheckBeforeSemaforAmount()
	{
		if(crashB)
		{
			return;
		}
		if(decreaseBool || MovingTo2ndBool)
		{
			return;

		}
		if(GV.V1Da == gameObject)
		{
			State1 ();
		}
		else if(GV.V1Db == gameObject)
		{
			F3rdOnlyOneOrSecond ();
		}
	}
	/// <summary>
	/// z falls along the run (35 to -55), so z &gt;= 35 means the car has not yet passed the start
	/// point. Otherwise StartSlowing acts only if the car is in one of its three moving states.
	/// </summary>
	void State1()
	{
		if(crashB)
		{
			return;
		}
		if(transform.position.z >= 35)
		{
			MoveToStartPositionCopy();

		}
		else
		{
			StartSlowing ();
		}
	}
	void MoveToStartPositionCopy()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.MoveToStartPositionCopy;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",false);
		//z 35
		args.Add("z",35);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","MovingUpAfterFirstOnRed");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Reads GV.V1Da, which must be set. Example: the V1Da car is at z 18, still before the line
	/// (15), so this car queues behind it via State1Copy. At z 10 it would be handled like the
	/// first car.
	/// </summary>
	void F3rdOnlyOneOrSecond()
	{
		if(crashB)
		{
			return;
		}
		if(GV.V1Da.transform.position.z >= 15)
		{
			State1Copy();

		}
		else
		{
			State1 ();
		}
	}
	/// <summary>
	/// Before the start point the approach is redone first; past it, the car goes straight to the
	/// 2nd spot.
	/// </summary>
	void State1Copy()
	{
		if(crashB)
		{
			return;
		}
		if(transform.position.z >= 35)
		{
			MoveToStartPositionWithoutPath1();

		}
		else
		{
			SetV2Upa ();
		}
	}
	/// <summary>
	/// On arrival State3 decides whether to stop. If the flag turns true first, Update switches to
	/// Wait1Sec.
	/// </summary>
	void MovingUpTo2ndQueue()
	{
		if(crashB)
		{
			return;
		}
		MovingTo2ndBool = true;
		currentVehState = VehState.MovingUpTo2ndQueue;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",false);
		args.Add("z",22);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","State3");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// On arrival the car stops as 3rd; if the flag turns true first, Update switches to Wait2Sec.
	/// </summary>
	void MovingUpTo3ndQueue()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.MovingUpTo3ndQueue;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",false);
		args.Add("z",29);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","OnRedLightStopped3rd");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// If the car in V1Df is still at z &gt;= 15, it has not cleared the line, so this car stops as
	/// 2nd. Otherwise the path ahead is judged by CheckIfFinallyStopped20.
	/// </summary>
	void State3()
	{
		if(crashB)
		{
			return;
		}
		if(GV.V1Df.transform.position.z >= 15)
		{
			OnRedLightStopped2nd();
		}
		else
		{
			CheckIfFinallyStopped20 ();
		}
	}
	/// <summary>
	/// Copies the first car's saved speed and counts the stop, then asks SpeedControll for the next
	/// vehicle and passes true to SetCreatedNext.
	/// </summary>
	void OnRedLightStopped2nd()
	{
		if(crashB)
		{
			return;
		}
		MovingTo2ndBool = false;
		currentVehState = VehState.OnRedLightStopped2nd;
		stoppedOnce = true;

		GetComponent<SpeedControll>().PlayHornOnQueue();
		speed = GV.vd1speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehDown1RedLightCount ++;
		GetComponent<SpeedControll>().CreateNewVD1();
		GetComponent<SpeedControll>().SetCreatedNext(true);

	}
	void OnRedLightStopped3rd()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.OnRedLightStopped3rd;
		stoppedOnce = true;

		GetComponent<SpeedControll>().PlayHornOnQueue();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed = GV.vd1speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehDown1RedLightCount ++;
	}
	/// <summary>
	/// Example: a car that just reached z 22 goes to ShouldSlow; one still at z 25 rolls on to z
	/// 10.
	/// </summary>
	public void CheckIfFinallyStopped20()
	{
		if(crashB)
		{
			return;
		}
		MovingTo2ndBool = false;
		if(gameObject.transform.position.z <= 22)
		{
			ShouldSlow();
		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}
	/// <summary>
	/// Called by Update in the Wait2Sec state once z &lt; 19; same test as CheckIfFinallyStopped20,
	/// with the 29 threshold.
	/// </summary>
	public void CheckIfFinallyStopped24()
	{
		if(crashB)
		{
			return;
		}
		if(gameObject.transform.position.z <= 29)
		{
			ShouldSlowCopy();
		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}
	/// <summary>
	/// In this state Update rechecks the queue while the flag is false, and slows once z &lt;= 15
	/// when it is true.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",10);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","ContinueFromMoving");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Starts from the queue speed with ease-in, as a car pulling away from rest.
	/// </summary>
	public void MovingUpAfterFullStopOnRed12()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.MovingUpAfterFullStopOnRed12;
		speed = GV.vd1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",10);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeInSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","ContinueFromMoving");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// A car ahead in V1Df still at z &gt;= 15 means it is at the line, so this car starts from
	/// rest; otherwise it keeps rolling.
	/// </summary>
	void ShouldSlow()
	{
		if(crashB)
		{
			return;
		}
		if(GV.V1Df.transform.position.z >= 15)
		{
			MovingUpAfterFullStopOnRed12();
		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}
	/// <summary>
	/// Same choice as ShouldSlow, but it tests the V1Da car against 20.
	/// </summary>
	void ShouldSlowCopy()
	{
		if(crashB)
		{
			return;
		}
		if(GV.V1Da.transform.position.z >= 20)
		{
			MovingUpAfterFullStopOnRed12();
		}
		else
		{
			MovingUpAfterFirstOnRedCopy2();
		}
	}
	/// <summary>
	/// Sets no oncomplete and no state, so this method chains nothing after the car reaches z 22.
	/// </summary>
	void Wait1Sec()
	{
		if(crashB)
		{
			return;
		}
		GetComponent<SpeedControll>().Wait1SecondF ();
		speed = GV.vd1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",false);
		args.Add("z",22);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		iTween.MoveTo (gameObject, args);
	}
	void Wait1Second()
	{
		if(crashB)
		{
			return;
		}
		GetComponent<SpeedControll>().Wait1Second2F ();

	}
	void Wait2Seconds()
	{
		if(crashB)
		{
			return;
		}
		GetComponent<SpeedControll>().Wait2SecondsF ();
	}
	/// <summary>
	/// Sets Wait2Sec so Update can hand over to CheckIfFinallyStopped24 once z drops below 19.
	/// </summary>
	void Wait2Sec()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.Wait2Sec;
		GetComponent<SpeedControll>().Wait2SecondsF ();
		speed = GV.vd1speed;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",false);
		args.Add("z",29);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		iTween.MoveTo (gameObject, args);
	}
	void MoveToStartPositiononPath2()
	{
		if(crashB)
		{
			return;
		}
		GV.V1Db = gameObject;
		MoveToStartPositiononPath2ToChange = GV.VD1MoveFromRed;
		currentVehState = VehState.MoveToStartPositiononPath2;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",35);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeInSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","SetV2Upb");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Only acts in the three moving states. Example: at z 20 the car decelerates to the line at
	/// 15; at z 12 it has passed the line and carries on.
	/// </summary>
	public void StartSlowing()
	{
		if(crashB)
		{
			return;
		}
		if(currentVehState == VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRed)
		{
			if(transform.position.z <= 15)
			{
				MovingUpContinue();
			}		
			else
			{
				DecreaseSpeed ();
			}
		}
	}
	/// <summary>
	/// decreaseBool stays set for the rest of this run.
	/// </summary>
	void DecreaseSpeed()
	{
		if(crashB)
		{
			return;
		}
		decreaseBool = true;
		BreakeiTween ();
		currentVehState = VehState.DecreaseSpeed;
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",15);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","OnRedLightStopped1st");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Records this car as V1Df and stores its speed in GV.vd1speed, which the queued cars copy. It
	/// then counts the stop and asks for the next vehicle.
	/// </summary>
	void OnRedLightStopped1st()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.OnRedLightStopped1st;
		stoppedOnce = true;
		GV.V1Df = gameObject;
		GV.vd1speed = speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehDown1RedLightCount ++;
		GetComponent<SpeedControll>().CreateNewVD1();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}
	/// <summary>
	/// Update and StartSlowing may both reach this; the state check keeps the tween from restarting
	/// every frame.
	/// </summary>
	void MovingUpContinue()
	{
		if(crashB)
		{
			return;
		}
		if(currentVehState == VehState.MovingUpContinue)
		{
			return;
		}
		currentVehState = VehState.MovingUpContinue;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",-50);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","MovingToExit");
		iTween.MoveTo (gameObject, args);
		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh1DownF ();
		// Marks this car as the one at the front, so later cars' z tests against V1Df follow it.
		GV.V1Df = gameObject;
	}
	/// <summary>
	/// Runs on green after stopping or slowing: at or past the line (z &lt;= 15) it pulls away from
	/// rest, otherwise it keeps moving.
	/// </summary>
	void If_z20()
	{
		if(crashB)
		{
			return;
		}
		GetComponent<DisableKinematic>().DisableKin();
		if(transform.position.z <= 15)
		{
			ContinueFromStop();
		}
		else
		{
			ContinueFromMoving ();
		}
	}
	/// <summary>
	/// Targets -55, but Update starts MovingToExit once z &lt;= -38, so this tween is usually
	/// replaced before it ends.
	/// </summary>
	void ContinueFromMoving()
	{
		if(crashB)
		{
			return;
		}
		GV.V1Df = gameObject;
		GetComponent<SpeedControll>().WaitRandomSecondVeh1DownF ();
		currentVehState = VehState.ContinueFromMoving;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",-55);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","MovingToExit");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Update hands over to ContinueFromMoving at z &lt;= 11, just before this tween's target of
	/// 10.
	/// </summary>
	void ContinueFromStop()
	{
		if(crashB)
		{
			return;
		}
		GV.V1Df = gameObject;
		GetComponent<SpeedControll>().WaitRandomSecondVeh1DownF ();
		currentVehState = VehState.ContinueFromStop;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",10);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeInSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","ContinueFromMoving");
		iTween.MoveTo (gameObject, args);
	}
	void ContinueFromStop2()
	{
		if(crashB)
		{
			return;
		}
		GetComponent<SpeedControll>().WaitRandomSecondVeh1DownF ();
		currentVehState = VehState.ContinueFromStop2;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",10);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","DestroyF");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Final leg to -90, ending in DestroyF. The state change here stops Update from calling this
	/// again.
	/// </summary>
	void MovingToExit()
	{
		if(crashB)
		{
			return;
		}
		currentVehState = VehState.MovingToExit;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",-90);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","DestroyF");
		iTween.MoveTo (gameObject, args);
		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh1DownF ();

	}
	/// <summary>
	/// Only a car stopped at the line or slowing toward it may resume.
	/// </summary>
	void ContinueMoving()
	{
		if(crashB)
		{
			return;
		}
		if(currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed)
		{
			If_z20();
		}
	}
	/// <summary>
	/// Runs even after a crash, since it does not check crashB. Update switches to MovingToExit at
	/// z &lt;= -38.
	/// </summary>
	public void StopCollision()
	{
		speed = GetComponent<SpeedControll>().speed;
		currentVehState = VehState.StopCollision;
		BreakeiTween ();
		Hashtable args = new Hashtable(); 
		args.Add("orientToPath",true);
		args.Add("z",-90);
		args.Add("speed",speed);
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("name",gameObject.name);
		args.Add("oncomplete","MovingToExit");
		iTween.MoveTo (gameObject, args);
	}
	/// <summary>
	/// Polls one condition per state and starts the matching move; most branches end by changing
	/// currentVehState, so each fires once.
	/// </summary>
	void Update()
	{
		if(crashB)
		{
			return;
		}
		if (currentVehState == VehState.MovingUpAfterFirstOnRed) {
			if(transform.position.z <= 15)
			{
				StartSlowing ();
			}
		}
		else if(currentVehState == VehState.StopCollision)
		{
			if (transform.position.z <= - 38) {
				MovingToExit ();
			}
		}
		else if (currentVehState == VehState.OnRedLightStopped1st || currentVehState == VehState.DecreaseSpeed ) {
			if(GV.VD1MoveFromRed)
			{
				ContinueMoving();
			}
		}
		else if (currentVehState == VehState.ContinueFromMoving || currentVehState == VehState.MovingUpContinue ) {
			if (transform.position.z <= - 38) {
				MovingToExit ();
			}
		}
		else if (currentVehState == VehState.ContinueFromStop ) {
			if (transform.position.z <= 11) {
				ContinueFromMoving ();
			}
		}
		else if (currentVehState == VehState.MoveToStartPositiononPath1 || currentVehState == VehState.MoveToStartPositionWithoutPath1) {
			if(GV.VD1MoveFromRed != MoveToStartPositiononPath1BoolToChange)
			{
				MoveToStartPositiononPath1BoolToChange = GV.VD1MoveFromRed;
				State2 ();
			}
		}
		else if (currentVehState == VehState.MoveToStartPositiononPath2 || currentVehState == VehState.MoveToStartPositionWithoutPath2) {
			if(GV.VD1MoveFromRed != MoveToStartPositiononPath2ToChange)
			{
				MoveToStartPositiononPath2ToChange = GV.VD1MoveFromRed;
				State2Copy ();
			}
		}
		else if (currentVehState == VehState.MovingUpTo2ndQueue) {
			if(GV.VD1MoveFromRed)
			{
				// Cleared first because Wait1Sec sets no state of its own; without this, the call
				// would repeat every frame.
				currentVehState = VehState.None;
				Wait1Sec();
			}
		}
		else if (currentVehState == VehState.MovingUpTo3ndQueue) {
			if(GV.VD1MoveFromRed)
			{
				currentVehState = VehState.None;
				Wait2Sec();
			}
		}
		else if (currentVehState == VehState.MovingUpAfterFullStopOnRed12 || currentVehState == VehState.MovingUpAfterFirstOnRedCopy2) {
			// While the light flag is false the queue place is rechecked each frame; once it is
			// true the car slows at the line.
			if(!GV.VD1MoveFromRed)
			{
				CheckBeforeSemaforAmount();
			}
			else if(transform.position.z <= 15)
			{
				StartSlowing();
			}
		}
		else if (currentVehState == VehState.Wait2Sec) {
			if(gameObject.transform.position.z < 19)
			{
				CheckIfFinallyStopped24 ();
			}
		}

		// A separate chain from the one above, so it is tested on every frame whatever state that
		// chain matched.
		if (currentVehState == VehState.OnRedLightStopped2nd) {
			if(GV.VD1MoveFromRed)
			{
				currentVehState = VehState.None;
				Wait1Second ();
			}

		}
		else if (currentVehState == VehState.OnRedLightStopped3rd) {
			if(GV.VD1MoveFromRed)
			{
				currentVehState = VehState.None;
				Wait2Seconds ();
			}
		}

	}

}
