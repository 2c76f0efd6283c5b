/*
 * Drives one reusable truck down a lane toward lower z as a state machine of iTween moves, where
 * each move's oncomplete callback and the per-frame checks in Update pick the next step. A run
 * starts in OnEnable at z 35 and then either passes the stop line at z 15, stops there as front
 * car, or queues at z 22 or z 29 behind it, before leaving toward negative z, where DestroyF
 * disables the truck and asks for another. Queue places (V2Da, V2Db), the front car (V2Df) and its
 * speed (vd2speed) are shared with other vehicles through GlobalVariables, and GV.VD2MoveFromRed,
 * read every frame, releases waiting cars. Crash sets a flag that most steps check first, so they
 * do nothing until OnEnable clears it.
 */
using UnityEngine;

public class FTDown2 : MonoBehaviour {
	
	/// <summary>
	/// Tween speed for each MoveTo: random from 5 to 6 on enable, later replaced by the shared
	/// GV.vd2speed once queued, or by SpeedControll's speed in StopCollision.
	/// </summary>
	private float speed;
	private float multi;
	private bool stoppedOnce=false;
	/// <summary>
	/// Update branches on this every frame; several branches set it to None before acting so their
	/// action fires in one frame only.
	/// </summary>
	public VehState currentVehState;
	private GlobalVariables GV;
	/// <summary>
	/// Value of GV.VD2MoveFromRed when the path-1 move started; Update compares against it so
	/// State2 runs once per change of the flag, not every frame.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange=false;
	private bool MovingTo2ndBool=false;
	/// <summary>
	/// Same snapshot for the path-2 moves, feeding State2Copy.
	/// </summary>
	private bool MoveToStartPositiononPath2ToChange=false;
	/// <summary>
	/// Set when DecreaseSpeed starts the stop at z 15; CheckBeforeSemaforAmount then returns at
	/// once, so that stop is not restarted.
	/// </summary>
	private bool decreaseBool=false;
	private bool crashB=false;
	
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
	
	void Start() {
		
	}
	
	void Awake(){
		// If no object has this name, Find returns null and GetComponent throws here.
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();

	}
	
	/// <summary>
	/// Every MoveTo here is named after this game object, so stopping by that name cancels the
	/// running move before the next one starts; without it two tweens would drive the position at
	/// once.
	/// </summary>
	public void BreakeiTween(){
		iTween.StopByName(this.gameObject.name);
	}
	
	void OnEnable () {
		// The truck is reused, so its flags are reset before any move starts.
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;
		// Fades in and resets the created-next state that SetCreatedNext(true) left from an
		// earlier run.
		this.GetComponent<SpeedControll>().FTFadeIn();
		this.GetComponent<SpeedControll>().createdNextToFalse();
		speed=Random.Range(5.0f,6.0f);
		this.GetComponent<SpeedControll>().SetSpeed(speed);
		MoveToStartPosition();
	}
	
	
	/// <summary>
	/// Claims the second queue place, records the signal flag for Update's change check, and drives
	/// to z 35; SetV2Upa then moves up to z 22.
	/// </summary>
	void MoveToStartPositiononPath1(){
		if(crashB)
			return;
		GV.V2Da=this.gameObject;
		MoveToStartPositiononPath1BoolToChange=GV.VD2MoveFromRed;
		currentVehState=VehState.MoveToStartPositiononPath1;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",35,"speed",speed,"easetype",iTween.EaseType.easeInSine,"name",this.gameObject.name,"oncomplete","SetV2Upa"));

	}
	
	/// <summary>
	/// Claims V2Da again on arrival and moves up to the second place at z 22.
	/// </summary>
	void SetV2Upa(){
		if(crashB)
			return;
		GV.V2Da=this.gameObject;
		MovingUpTo2ndQueue();
	}
	/// <summary>
	/// Claims V2Db on arrival and moves up to the third place at z 29.
	/// </summary>
	void SetV2Upb(){
		if(crashB)
			return;
		GV.V2Db=this.gameObject;
		MovingUpTo3ndQueue();
		
	}
	
	/// <summary>
	/// Runs once per flag change while heading to z 35 on path 1: when set, the move restarts
	/// linearly with the same SetV2Upa end; when clear, CheckBeforeSemaforAmount picks the
	/// reaction.
	/// </summary>
	void State2(){
		if(crashB)
			return;
		if(GV.VD2MoveFromRed){
			MoveToStartPositionWithoutPath1();
		}else{
			CheckBeforeSemaforAmount();						
		}
	}
	/// <summary>
	/// Path-2 form of State2, ending in SetV2Upb.
	/// </summary>
	void State2Copy(){
		if(crashB)
			return;
		if(GV.VD2MoveFromRed){
			MoveToStartPositionWithoutPath2();
		}else{
			CheckBeforeSemaforAmount();						
		}
	}
	
	void MoveToStartPositionWithoutPath1(){
		if(crashB)
			return;
		MoveToStartPositiononPath1BoolToChange=GV.VD2MoveFromRed;
		currentVehState=VehState.MoveToStartPositionWithoutPath1;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",35,"speed",speed,"easetype",iTween.EaseType.linear,"name",this.gameObject.name,"oncomplete","SetV2Upa"));

	}
	
	void MoveToStartPositionWithoutPath2(){
		if(crashB)
			return;
		MoveToStartPositiononPath2ToChange=GV.VD2MoveFromRed;
		currentVehState=VehState.MoveToStartPositionWithoutPath2;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",35,"speed",speed,"easetype",iTween.EaseType.linear,"name",this.gameObject.name,"oncomplete","SetV2Upb"));

	}
	
	/// <summary>
	/// Picks the reaction to a red signal by queue ownership: the V2Da car goes through State1, the
	/// V2Db car through F3rdOnlyOneOrSecond, and a car owning neither does nothing. Update can call
	/// this every frame, so the early return keeps a running stop or move-up from restarting.
	/// </summary>
	void CheckBeforeSemaforAmount(){		
		if(crashB)
			return;
		if(decreaseBool||MovingTo2ndBool){
			return;
		}
		if(GV.V2Da==this.gameObject){
			State1();
		}else if(GV.V2Db==this.gameObject){
			F3rdOnlyOneOrSecond();						
		}
		
	}
	
	/// <summary>
	/// At or behind z 35 the car is not in the lane yet, so it first returns to z 35 and starts the
	/// free run; further in, StartSlowing chooses between stopping at z 15 and driving on.
	/// </summary>
	void State1(){
		if(crashB)
			return;
		if(this.transform.position.z>=35){
			MoveToStartPositionCopy();
		}else{
			StartSlowing();			
		}
		
	}
	
	void MoveToStartPositionCopy(){
		if(crashB)
			return;
		currentVehState=VehState.MoveToStartPositionCopy;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",false,"z",35,"speed",speed,"easetype",iTween.EaseType.linear,"name",this.gameObject.name,"oncomplete","MovingUpAfterFirstOnRed"));

	}
	
	
	/// <summary>
	/// While the V2Da car is at or behind z 15 it is still waiting, so this car queues behind it;
	/// once it has passed the line, this car is treated as next in line by State1.
	/// </summary>
	void F3rdOnlyOneOrSecond(){
		if(crashB)
			return;
		if(GV.V2Da.transform.position.z>=15){
			State1Copy();
		}else{
			State1();
		}
	}
	
	/// <summary>
	/// Still at or behind z 35 it takes the path-1 move to z 35 first; already inside it takes V2Da
	/// and moves up directly.
	/// </summary>
	void State1Copy(){
		if(crashB)
			return;
		if(this.transform.position.z>=35){
			MoveToStartPositionWithoutPath1();
			return;
		}else{
			SetV2Upa();
			return;
		}
	}
	
	
	/// <summary>
	/// MovingTo2ndBool is set before the move so CheckBeforeSemaforAmount leaves this car alone
	/// until State3 settles the place at z 22.
	/// </summary>
	void MovingUpTo2ndQueue(){
		if(crashB)
			return;
		MovingTo2ndBool=true;
		currentVehState=VehState.MovingUpTo2ndQueue;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",false,"z",22,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","State3"));

	}
	
	/// <summary>
	/// Third place stops at z 29, seven units behind the second place at z 22.
	/// </summary>
	void MovingUpTo3ndQueue(){
		if(crashB)
			return;
		currentVehState=VehState.MovingUpTo3ndQueue;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",false,"z",29,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","OnRedLightStopped3rd"));

	}
	
	/// <summary>
	/// V2Df is the front car; z at or above 15 means it still stands at the line. Example: front at
	/// z 15 gives OnRedLightStopped2nd; front at z 4 gives CheckIfFinallyStopped20, which keeps
	/// this car moving.
	/// </summary>
	void State3(){	
		if(crashB)
			return;
		if(GV.V2Df.transform.position.z>=15){
			OnRedLightStopped2nd();
		}else{
			CheckIfFinallyStopped20();
		}
	}
	
	/// <summary>
	/// Copies the front car's speed from GV.vd2speed so the queue moves off at one speed.
	/// </summary>
	void OnRedLightStopped2nd(){
		if(crashB)
			return;
		MovingTo2ndBool=false;
		currentVehState=VehState.OnRedLightStopped2nd;
		stoppedOnce=true;
		this.GetComponent<SpeedControll>().PlayHornOnQueue();
		speed=GV.vd2speed;		
		this.GetComponent<SpeedControll>().SetSpeed(speed);
		// Each car stopping at red adds to the count and, for first and second place, spawns the
		// next vehicle once; CreateNewVD2 latches createdNext, so it asks once.
		GV.VehDown2RedLightCount++;
		this.GetComponent<SpeedControll>().CreateNewVD2();
		this.GetComponent<SpeedControll>().SetCreatedNext(true);
	}
	
	void OnRedLightStopped3rd(){
		if(crashB)
			return;
		currentVehState=VehState.OnRedLightStopped3rd;
		stoppedOnce=true;
		this.GetComponent<SpeedControll>().PlayHornOnQueue();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed=GV.vd2speed;
		this.GetComponent<SpeedControll>().SetSpeed(speed);
		// Counted as stopped on red but, unlike the first and second places, it does not ask for a
		// new vehicle.
		GV.VehDown2RedLightCount++;
	}
	
	/// <summary>
	/// Clears the move-up flag; at or behind z 22 ShouldSlow decides from the front car, and past z
	/// 22 the car drives on to z 10.
	/// </summary>
	public void CheckIfFinallyStopped20(){
		if(crashB)
			return;
		MovingTo2ndBool=false;
		if(this.gameObject.transform.position.z<=22){
			ShouldSlow();			
		}else{
			MovingUpAfterFirstOnRedCopy2();
		}	
	}
	
	/// <summary>
	/// Update calls this once z is below 19, hence at most 29, so from there ShouldSlowCopy runs;
	/// the other branch serves callers above z 29.
	/// </summary>
	public void CheckIfFinallyStopped24(){
		if(crashB)
			return;
		if(this.gameObject.transform.position.z<=29){
			ShouldSlowCopy();			
		}else{
			MovingUpAfterFirstOnRedCopy2();
		}	
	}
	
	/// <summary>
	/// Keeps the current speed and drives to z 10, then ContinueFromMoving takes it out; Update
	/// re-checks the queue if the signal flag clears meanwhile.
	/// </summary>
	void MovingUpAfterFirstOnRedCopy2(){
		if(crashB)
			return;
		currentVehState=VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",10,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","ContinueFromMoving")); 

	}
	
	 /// <summary>
	 /// Start from standstill: speed becomes the shared queue speed and the move eases in, unlike
	 /// MovingUpAfterFirstOnRedCopy2.
	 /// </summary>
	 public void MovingUpAfterFullStopOnRed12(){//eina kai pajudi sviesoforas zaliu
		if(crashB)
			return;
		currentVehState=VehState.MovingUpAfterFullStopOnRed12;
		speed=GV.vd2speed;		
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",10,"speed",speed,"easetype",iTween.EaseType.easeInSine,"name",this.gameObject.name,"oncomplete","ContinueFromMoving")); 

	}
	 
	/// <summary>
	/// Front car still at or behind z 15 means this car is moving off from a stop; otherwise it
	/// keeps moving.
	/// </summary>
	void ShouldSlow(){
		if(crashB)
			return;
		if(GV.V2Df.transform.position.z>=15){
			MovingUpAfterFullStopOnRed12();
		}else{
			MovingUpAfterFirstOnRedCopy2();
		}
		
	}
	
	/// <summary>
	/// Same choice as ShouldSlow but judged from the V2Da car with a threshold of z 20.
	/// </summary>
	void ShouldSlowCopy(){
		if(crashB)
			return;
		if(GV.V2Da.transform.position.z>=20){
			MovingUpAfterFullStopOnRed12();
		}else{
			MovingUpAfterFirstOnRedCopy2();
		}	
	}
	
	
	/// <summary>
	/// Reached from Update when the signal flag sets during the move to z 22; restarts that move at
	/// queue speed with no oncomplete, so this tween triggers no further step itself.
	/// </summary>
	void Wait1Sec(){
		if(crashB)
			return;
		this.GetComponent<SpeedControll>().Wait1SecondF();
				speed=GV.vd2speed;		

		BreakeiTween();	
		
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",false,"z",22,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name)); 

	}
	
	void Wait1Second(){
		if(crashB)
			return;
		this.GetComponent<SpeedControll>().Wait1Second2F();
	}
	
	void Wait2Seconds(){
		if(crashB)
			return;
		this.GetComponent<SpeedControll>().Wait2SecondsF();
	}
	
	/// <summary>
	/// Sets Wait2Sec so Update calls CheckIfFinallyStopped24 once z drops below 19; the tween to z
	/// 29 has no oncomplete.
	/// </summary>
	void Wait2Sec(){
		if(crashB)
			return;
		currentVehState=VehState.Wait2Sec;
		this.GetComponent<SpeedControll>().Wait2SecondsF();
		speed=GV.vd2speed;		

		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",false,"z",29,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name)); 

	}
	
	/// <summary>
	/// Path-2 form of MoveToStartPositiononPath1, claiming the third queue place.
	/// </summary>
	void MoveToStartPositiononPath2(){
		if(crashB)
			return;
		GV.V2Db=this.gameObject;
		MoveToStartPositiononPath2ToChange=GV.VD2MoveFromRed;
		currentVehState=VehState.MoveToStartPositiononPath2;
		BreakeiTween();	
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",35,"speed",speed,"easetype",iTween.EaseType.easeInSine,"name",this.gameObject.name,"oncomplete","SetV2Upb"));

	}
	
	void MoveToStartPosition(){
		if(crashB)
			return;
		BreakeiTween();	
		// Fixes x and y on the lane line and drives to z 35, then hands over to
		// MovingUpAfterFirstOnRed.
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"x",-8.5f,"y",0.4561939f,"z",35,"speed",speed,"easetype",iTween.EaseType.easeInSine,"name",this.gameObject.name,"oncomplete","MovingUpAfterFirstOnRed"));

	}
	
	void MovingUpAfterFirstOnRed(){
		if(crashB)
			return;
		BreakeiTween();			
		currentVehState=VehState.MovingUpAfterFirstOnRed;
		// Free run to z -55 ending in DestroyF; Update calls StartSlowing at z 15, which switches
		// to MovingUpContinue.
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"x",-8.5f,"y",0.4561939f,"z",-55,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","DestroyF")); 

	}
	
	 /// <summary>
	 /// Acts only in the three moving states. At or past z 15 the car is over the line and
	 /// continues; before it, the car stops at z 15. Example: called at z 20 gives DecreaseSpeed,
	 /// at z 12 MovingUpContinue.
	 /// </summary>
	 public void StartSlowing(){
		if(crashB)
			return;
		if(currentVehState==VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState==VehState.MovingUpAfterFullStopOnRed12|| currentVehState==VehState.MovingUpAfterFirstOnRed){
			if(this.transform.position.z<=15){
				MovingUpContinue();
			}else{
				DecreaseSpeed();	
			}
		}
	}
	
	void DecreaseSpeed(){
		if(crashB)
			return;
		decreaseBool=true;
		BreakeiTween();			
		currentVehState=VehState.DecreaseSpeed;
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",15,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","OnRedLightStopped1st")); 

	}
	
	/// <summary>
	/// Records itself as front car and its speed as vd2speed, which the cars behind copy when they
	/// stop.
	/// </summary>
	void OnRedLightStopped1st(){
		if(crashB)
			return;
		currentVehState=VehState.OnRedLightStopped1st;
		stoppedOnce=true;
		GV.V2Df=this.gameObject;
		GV.vd2speed=speed;		
		this.GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehDown2RedLightCount++;
		this.GetComponent<SpeedControll>().CreateNewVD2();
		this.GetComponent<SpeedControll>().SetCreatedNext(true);
	}
	
	void MovingUpContinue(){
		if(crashB)
			return;
		// Update can call this again in the same run; the state guard keeps the tween from
		// restarting.
		if(currentVehState==VehState.MovingUpContinue)
			return;
		currentVehState=VehState.MovingUpContinue;
		BreakeiTween();			
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",-50,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","MovingToExit")); 
		this.GetComponent<DisableKinematic>().DisableKin();
		this.GetComponent<SpeedControll>().WaitRandomSecondVeh2DownF();
		GV.V2Df=this.gameObject;
	}
		
	/// <summary>
	/// End of a run: restores kinematic mode, disables the truck, asks for the next vehicle and
	/// counts one car through.
	/// </summary>
	void DestroyF(){
		if(crashB)
			return;
		this.GetComponent<DisableKinematic>().EnableKin();
		this.GetComponent<SpeedControll>().DisableTruck("D2");
		this.GetComponent<SpeedControll>().CreateNewVD2();
		GV.AmountCars++;
		
		
		this.GetComponent<SpeedControll>().TFFadeOut();
	}
	
	
	/// <summary>
	/// Released from the stop: at or past the line it first eases to z 10 through ContinueFromStop;
	/// still before it, it drives straight out.
	/// </summary>
	void If_z20(){
		if(crashB)
			return;
		this.GetComponent<DisableKinematic>().DisableKin();		
		if(this.transform.position.z<=15){
			ContinueFromStop();
		}else{
			ContinueFromMoving();			
		}
	}
	
	void ContinueFromMoving(){
		if(crashB)
			return;
		GV.V2Df=this.gameObject;
		this.GetComponent<SpeedControll>().WaitRandomSecondVeh2DownF();
		currentVehState=VehState.ContinueFromMoving;
		BreakeiTween();			
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",-55,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","MovingToExit")); 

	}
	
	/// <summary>
	/// Update cuts this short at z 11 by calling ContinueFromMoving.
	/// </summary>
	void ContinueFromStop(){
		if(crashB)
			return;
		GV.V2Df=this.gameObject;
		this.GetComponent<SpeedControll>().WaitRandomSecondVeh2DownF();
		currentVehState=VehState.ContinueFromStop;
		BreakeiTween();			
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",10,"speed",speed,"easetype",iTween.EaseType.easeInSine,"name",this.gameObject.name,"oncomplete","ContinueFromMoving")); 

	}
	
	/// <summary>
	/// Ends at z 10 and goes straight to DestroyF without the exit leg.
	/// </summary>
	void ContinueFromStop2(){
		if(crashB)
			return;
		this.GetComponent<SpeedControll>().WaitRandomSecondVeh2DownF();
		currentVehState=VehState.ContinueFromStop2;
		BreakeiTween();			
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",10,"speed",speed,"easetype",iTween.EaseType.easeOutSine,"name",this.gameObject.name,"oncomplete","DestroyF")); 

	}
	
	/// <summary>
	/// Final leg to z -90; Update calls this at z -38, and the new state keeps those checks from
	/// firing again.
	/// </summary>
	void MovingToExit(){
		if(crashB)
			return;
		currentVehState=VehState.MovingToExit;
		BreakeiTween();			
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",-90,"speed",speed,"easetype",iTween.EaseType.linear,"name",this.gameObject.name,"oncomplete","DestroyF")); 
		this.GetComponent<DisableKinematic>().DisableKin();
		this.GetComponent<SpeedControll>().WaitRandomSecondVeh2DownF();
	}
	
	void ContinueMoving(){
		if(crashB)
			return;
		// Only a car stopping or stopped at the line is released here.
		if(currentVehState==VehState.OnRedLightStopped1st||currentVehState==VehState.DecreaseSpeed){
			If_z20();
		}
	}
	
	/// <summary>
	/// Stops the current move and sets crashB, so later callbacks and Update do nothing until
	/// OnEnable clears it.
	/// </summary>
	public void Crash(){
		crashB=true;
		BreakeiTween();	
		this.GetComponent<DisableKinematic>().EnableKin();
		this.GetComponent<SpeedControll>().DisableTruck("D2");
	}
	
	/// <summary>
	/// Takes SpeedControll's current speed and heads for the exit; Update switches to MovingToExit
	/// at z -38.
	/// </summary>
	public void StopCollision(){
		speed=this.GetComponent<SpeedControll>().speed;
		currentVehState=VehState.StopCollision;
		BreakeiTween();			
		iTween.MoveTo(this.gameObject,iTween.Hash("orientToPath",true,"z",-90,"speed",speed,"easetype",iTween.EaseType.linear,"name",this.gameObject.name,"oncomplete","MovingToExit")); 
	}
	
	
	// Update is called once per frame
	void Update () {
		// Update watches only what tweens cannot report: positions crossing z values and changes
		// of the shared signal flag.
		if(crashB)
			return;
		if(currentVehState==VehState.MovingUpAfterFirstOnRed){
			if(this.transform.position.z<=15){
				StartSlowing();
			}
		}else if(currentVehState==VehState.StopCollision){
			if(this.transform.position.z<=-38){
				MovingToExit();
			}
		}else if(currentVehState==VehState.OnRedLightStopped1st ||currentVehState==VehState.DecreaseSpeed){
			if(GV.VD2MoveFromRed){
				ContinueMoving();
			}
		}else if(currentVehState==VehState.ContinueFromMoving||currentVehState==VehState.MovingUpContinue){
			if(this.transform.position.z<=-38){
				MovingToExit();
			}
		}else if(currentVehState==VehState.ContinueFromStop){
			if(this.transform.position.z<=11){
				ContinueFromMoving();
			}
		}else if(currentVehState==VehState.MoveToStartPositiononPath1||currentVehState==VehState.MoveToStartPositionWithoutPath1){
			if(GV.VD2MoveFromRed!=MoveToStartPositiononPath1BoolToChange){
				MoveToStartPositiononPath1BoolToChange=GV.VD2MoveFromRed;
				State2();
			}
		}else if(currentVehState==VehState.MoveToStartPositiononPath2||currentVehState==VehState.MoveToStartPositionWithoutPath2){
			if(GV.VD2MoveFromRed!=MoveToStartPositiononPath2ToChange){
				MoveToStartPositiononPath2ToChange=GV.VD2MoveFromRed;
				State2Copy();
			}	
		}else if(currentVehState==VehState.MovingUpTo2ndQueue){
			if(GV.VD2MoveFromRed){				
				// Setting None first makes this branch fire in one frame only; Wait1Sec leaves the
				// state at None.
				currentVehState=VehState.None;
				Wait1Sec();
			}
		}else if(currentVehState==VehState.MovingUpTo3ndQueue){
			if(GV.VD2MoveFromRed){
				currentVehState=VehState.None;
				Wait2Sec();
			}
		}else if(currentVehState==VehState.MovingUpAfterFullStopOnRed12||currentVehState==VehState.MovingUpAfterFirstOnRedCopy2){
			if(!GV.VD2MoveFromRed){
				CheckBeforeSemaforAmount();					
			}else if(this.transform.position.z<=15){
				StartSlowing();
			}
		}else if(currentVehState==VehState.Wait2Sec){
			if(this.gameObject.transform.position.z<19){
				CheckIfFinallyStopped24();
			}
		}
		
		// Separate chain that releases stopped second and third places when the signal flag is
		// set, again via None so each wait starts once.
		if(currentVehState==VehState.OnRedLightStopped2nd){
			if(GV.VD2MoveFromRed){
				currentVehState=VehState.None;
				Wait1Second();
			}
		}else if(currentVehState==VehState.OnRedLightStopped3rd){
			if(GV.VD2MoveFromRed){
				currentVehState=VehState.None;
				Wait2Seconds();
			}
		}
		
	}
}
