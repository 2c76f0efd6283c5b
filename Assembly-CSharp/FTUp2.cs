/*
 * Drives one reused vehicle along the second upward lane as a state machine kept in
 * currentVehState, moving it on the z axis with iTween. Each step stops the current tween by the
 * object's name, starts a new MoveTo and names the next step as its oncomplete callback. Update
 * polls position and the shared GV.VU2MoveFromRed flag to switch steps mid-move. Vehicles on this
 * lane coordinate only through GlobalVariables: queue slots V2UPa, V2UPb and V2UPf, and the queue
 * speed v2speed. SpeedControll and DisableKinematic on the same object handle fading, sound,
 * spawning the next vehicle and physics.
 */
using UnityEngine;
using System.Collections;

public class FTUp2 : MonoBehaviour {
	/// <summary>
	/// Units per second for every iTween move; drawn from 5 to 6 in OnEnable, later replaced by
	/// GV.v2speed when the car queues, or by SpeedControll.speed in StopCollision.
	/// </summary>
	private float speed;
	private float multi;
	private bool stoppedOnce=false;

	public enum VehState {None,MovingUpAfterFirstOnRed,DecreaseSpeed,OnRedLightStopped1st,ContinueFromMoving,ContinueFromStop,ContinueFromStop2,MovingToExit,MovingUpContinue,MoveToStartPositiononPath1,MoveToStartPositiononPath2,MoveToStartPositionWithoutPath1,MoveToStartPositionWithoutPath2,MovingUpTo2ndQueue,MovingUpTo3ndQueue,MovingUpAfterFullStopOnRed12,MovingUpAfterFirstOnRedCopy2,Wait2Sec,OnRedLightStopped2nd,OnRedLightStopped3rd,MoveToStartPositionCopy,StopCollision};
	/// <summary>
	/// Update picks its polling branch from this value; some branches set it to None before acting
	/// so they fire on one frame only.
	/// </summary>
	public FTUp2.VehState currentVehState= FTUp2.VehState.None;

	private GlobalVariables GV;

	/// <summary>
	/// Copy of GV.VU2MoveFromRed taken when a start move begins; Update compares it with the live
	/// flag so it reacts only when the light changes.
	/// </summary>
	private bool MoveToStartPositiononPath1BoolToChange=false;
	/// <summary>
	/// True from MovingUpTo2ndQueue until State3's outcome clears it; while set,
	/// CheckBeforeSemaforAmount does nothing.
	/// </summary>
	private bool MovingTo2ndBool=false;
	private bool MoveToStartPositiononPath2ToChange=false;
	private bool decreaseBool=false;
	/// <summary>
	/// Set by Crash; nearly every method returns at once when it is true, so no later Update frame
	/// or call starts a new move.
	/// </summary>
	private bool crashB=false;


	// Use this for initialization
	void Start (){
	}


	void Awake (){
		// Found by object name once; every lane flag, queue slot and counter this class uses is
		// read and written through this reference.
		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
		
	}





	public void BreakeiTween(){
		// Each tween here is named after the gameObject, so this stops the running move before the
		// next starts; without it two MoveTo tweens would drive the position at once.
		iTween.StopByName(this.gameObject.name);
	}

	void OnEnable(){
		// The truck is reused, so its flags are reset before any move starts.
		crashB = false;
		decreaseBool = false;
		MovingTo2ndBool = false;
		GetComponent<SpeedControll>().FTFadeIn();
		GetComponent<SpeedControll>().createdNextToFalse();
		// Float Random.Range returns a value from 5 to 6 inclusive; at 5.4 units per second the
		// 125-unit run from z -35 to 90 takes about 23 seconds.
		speed = Random.Range(5f, 6f);

		GetComponent<SpeedControll>().SetSpeed(speed);

		// Default path: to z -35 at a fixed x and y, then straight on to z 90.
		MoveToStartPosition();
	}


	////////////
	private void MoveToStartPositiononPath1(){
		if(crashB==true)return;
		// Claims slot V2UPa, which CheckBeforeSemaforAmount later compares with this object.
		GV.V2UPa= this.gameObject;
		MoveToStartPositiononPath1BoolToChange = GV.VU2MoveFromRed;
		currentVehState=FTUp2.VehState.MoveToStartPositiononPath1;

		BreakeiTween();

		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("z",-35);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeInSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","SetV2Upa");

		iTween.MoveTo(this.gameObject,t);



	}

	void SetV2Upa (){	//for Move To Start Position
		if(crashB==true)return;
		// Claims slot a again on arrival, then moves on to the second spot at z -22.
		GV.V2UPa= this.gameObject;
		MovingUpTo2ndQueue();
	}
	void SetV2Upb (){	//for Move To Start Position
		if(crashB==true)return;
		// Slot b goes on to the third spot at z -29.
		GV.V2UPb= this.gameObject;
		MovingUpTo3ndQueue();
	}


	////////////
	private void State2(){
		if(crashB==true)return;
		// Reached from Update when the light flag changes during a start move: green restarts the
		// move to z -35 with linear easing, red runs the slot check.
		if(GV.VU2MoveFromRed==true)MoveToStartPositionWithoutPath1();
		else CheckBeforeSemaforAmount();

	}
	private void State2Copy(){
		if(crashB==true)return;
		if(GV.VU2MoveFromRed==true)MoveToStartPositionWithoutPath2();
		else CheckBeforeSemaforAmount();
		
	}


	
	private void MoveToStartPositionWithoutPath1(){
		if(crashB==true)return;
		// Takes a fresh copy of the flag so Update reacts only to the next change.
		MoveToStartPositiononPath1BoolToChange = GV.VU2MoveFromRed;
		currentVehState=FTUp2.VehState.MoveToStartPositionWithoutPath1;
		
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("z",-35);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.linear);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","SetV2Upa");
		
		iTween.MoveTo(this.gameObject,t);
		
		
		
	}



	private void MoveToStartPositionWithoutPath2(){
		if(crashB==true)return;
		MoveToStartPositiononPath2ToChange = GV.VU2MoveFromRed;
		currentVehState=FTUp2.VehState.MoveToStartPositionWithoutPath2;
		
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("z",-35);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.linear);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","SetV2Upb");
		
		iTween.MoveTo(this.gameObject,t);
		
		
		
	}



	////////////
	private void CheckBeforeSemaforAmount(){
		if(crashB==true)return;
		// A car already slowing for the line or heading to the second spot ignores the call, so
		// its move is not restarted.
		if(decreaseBool)return;
		if(MovingTo2ndBool)return;

		// The car in slot a goes to State1 and the one in slot b to F3rdOnlyOneOrSecond; a car
		// holding neither slot keeps its current move.
		if(GV.V2UPa== this.gameObject){
			State1();
		}
		else if(GV.V2UPb== this.gameObject){
			F3rdOnlyOneOrSecond();
		}
	}

	/////////////
	private void State1(){
		if(crashB==true)return;
		// At z -40 the car first returns to -35; at z -20 StartSlowing decides, and it acts only
		// in a moving-up state.
		if(transform.position.z <= -35f){
			MoveToStartPositionCopy();
			
		}
		else StartSlowing();
	}


	private void MoveToStartPositionCopy(){
		if(crashB==true)return;
		currentVehState=FTUp2.VehState.MoveToStartPositionCopy;
		
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		// Rotation is left unchanged on this short move.
		t.Add("orientToPath",false);
		t.Add("z",-35);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.linear);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","MovingUpAfterFirstOnRed");
		
		iTween.MoveTo(this.gameObject,t);
	}


	private void F3rdOnlyOneOrSecond(){
		if(crashB==true)return;
		// While the car in slot a is at or behind z -15, this car takes the queue path through
		// State1Copy; otherwise it follows State1.
		if(GV.V2UPa.transform.position.z <= -15f){
			State1Copy();
		}
		else{
			State1();
		}


	}


	////////////
	private void State1Copy(){
		if(crashB==true)return;
		// Behind -35 the car first returns there on the linear move; otherwise it claims slot a
		// and moves to z -22.
		if(transform.position.z <= -35f){
			MoveToStartPositionWithoutPath1();
			
		}
		else SetV2Upa();
	}




	//////////////////
	private void MovingUpTo2ndQueue(){
		if(crashB==true)return;
		MovingTo2ndBool = true;
		currentVehState=FTUp2.VehState.MovingUpTo2ndQueue;
		
		BreakeiTween();
		
		Hashtable t= new Hashtable();

		t.Add("orientToPath",false);
		// z -22 is the second spot; on arrival State3 decides whether to stop or keep going.
		t.Add("z",-22);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","State3");



		iTween.MoveTo(this.gameObject,t);
	}

	private void MovingUpTo3ndQueue(){
		if(crashB==true)return;
		currentVehState=FTUp2.VehState.MovingUpTo3ndQueue;
		
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		
		t.Add("orientToPath",false);
		// z -29 is the third spot, behind the second at -22.
		t.Add("z",-29);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","OnRedLightStopped3rd");
		
		
		
		iTween.MoveTo(this.gameObject,t);
	}




	private void State3(){
		if(crashB==true)return;
		// V2UPf is the front car; while it is still at or behind the line at z -15 this car stops
		// second, otherwise CheckIfFinallyStopped20 picks a move.
		if(GV.V2UPf.transform.position.z <= -15f){
			OnRedLightStopped2nd();
		}
		else CheckIfFinallyStopped20();
	}



	private void OnRedLightStopped2nd(){ //ende
		if(crashB==true)return;
		// Cleared so CheckBeforeSemaforAmount can act again.
		MovingTo2ndBool = false;
		currentVehState=FTUp2.VehState.OnRedLightStopped2nd;
		stoppedOnce=true;
		


		GetComponent<SpeedControll>().PlayHornOnQueue();
		// Takes the speed the first car published, so queued cars move off at the same speed.
		speed = GV.v2speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		// Each stop on red, in first, second or third place, adds one.
		GV.VehUp2RedLightCount +=1;
		// The second car asks for the next vehicle, as the first does; the third does not.
		GetComponent<SpeedControll>().CreateNewV2();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}


	private void OnRedLightStopped3rd(){ //ende
		if(crashB==true)return;
		currentVehState=FTUp2.VehState.OnRedLightStopped3rd;

		stoppedOnce=true;
		GetComponent<SpeedControll>().PlayHornOnQueue();
		// Takes the queue speed first, as the 2nd place does, so SpeedControll gets the speed
		// the car moves off at.
		speed = GV.v2speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehUp2RedLightCount+=1;
	}


	public void CheckIfFinallyStopped20(){
		if(crashB==true)return;
		MovingTo2ndBool = false;
		// At z -20, which is at or ahead of -22, ShouldSlow checks the front car; at z -25 the car
		// moves straight on to -10.
		if(this.gameObject.transform.position.z >=-22f)ShouldSlow();
		else 
			MovingUpAfterFirstOnRedCopy2();
	}


	public void CheckIfFinallyStopped24(){
		if(crashB==true)return;
		// The same test against the third spot: z -27 goes to ShouldSlowCopy, z -31 to
		// MovingUpAfterFirstOnRedCopy2.
		if(this.gameObject.transform.position.z >=-29f) ShouldSlowCopy();
		else MovingUpAfterFirstOnRedCopy2();
	}



	//////////////////
	private void MovingUpAfterFirstOnRedCopy2(){
		if(crashB==true)return;
		currentVehState=FTUp2.VehState.MovingUpAfterFirstOnRedCopy2;
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		// z -10 lies past the line at -15; on arrival ContinueFromMoving takes the car on.
		t.Add("z",-10);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","ContinueFromMoving");
		
		iTween.MoveTo(this.gameObject,t);
	}



	public void MovingUpAfterFullStopOnRed12(){
		if(crashB==true)return;
		currentVehState=FTUp2.VehState.MovingUpAfterFullStopOnRed12;
		// Switches to the queue speed and eases in, as the car starts from rest.
		speed = GV.v2speed;
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("z",-10);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeInSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","ContinueFromMoving");
		
		iTween.MoveTo(this.gameObject,t);
	}



	private void ShouldSlow(){
		if(crashB==true)return;
		// If the front car is still at or behind -15, this car starts from rest at queue speed;
		// otherwise it keeps its own speed and eases out.
		if(GV.V2UPf.transform.position.z <= -15f){
			MovingUpAfterFullStopOnRed12();

		}
		else MovingUpAfterFirstOnRedCopy2();
	}

	private void ShouldSlowCopy(){
		if(crashB==true)return;
		// Tests slot a against -20, not the front car against -15.
		if(GV.V2UPa.transform.position.z <= -20f){
			MovingUpAfterFullStopOnRed12();
			
		}
		else MovingUpAfterFirstOnRedCopy2();
	}



	void Wait1Sec() { //sec
		if(crashB==true)return;
		// Reached from Update when the light turns green during the move to the second spot; this
		// finishes that move at queue speed. No oncomplete is given, and the state stays None.
		GetComponent<SpeedControll>().Wait1SecondF();
		speed = GV.v2speed;

		BreakeiTween();
		
		Hashtable t= new Hashtable();
		
		t.Add("orientToPath",false);
		t.Add("z",-22);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);



		iTween.MoveTo(this.gameObject,t);
		
		
		
	}



	void Wait1Second() { //2nd sec
		if(crashB==true)return;
		// Only notifies SpeedControll; no move starts here.
		GetComponent<SpeedControll>().Wait1Second2F();
	
	}
	
	
	
	void Wait2Seconds() {
		if(crashB==true)return;

		GetComponent<SpeedControll>().Wait2SecondsF();
	}




	///////////////////////////
	void Wait2Sec() {
		
		if(crashB==true)return;
		// Update watches this state and calls CheckIfFinallyStopped24 once z passes -19.
		currentVehState=FTUp2.VehState.Wait2Sec;
		GetComponent<SpeedControll>().Wait2SecondsF();
		speed = GV.v2speed;
		
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		
		t.Add("orientToPath",false);
		t.Add("z",-29);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		
		
		
		iTween.MoveTo(this.gameObject,t);
		
		
		
	}



	

	/////////////
	private void MoveToStartPositiononPath2(){
		if(crashB==true)return;
		// Claims slot b, which CheckBeforeSemaforAmount compares with this object.
		GV.V2UPb= this.gameObject;
		MoveToStartPositiononPath2ToChange = GV.VU2MoveFromRed;
		currentVehState=FTUp2.VehState.MoveToStartPositiononPath2;
		
		BreakeiTween();
		
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("z",-35);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeInSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","SetV2Upb");
		
		iTween.MoveTo(this.gameObject,t);
		
		
		
	}

	////////////!1
	private void MoveToStartPosition(){
		if(crashB==true)return;

		BreakeiTween();
		
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		// Only here are x and y given; later moves set z alone and keep this x and y.
		t.Add("x",5.105474f);
		t.Add("y",0.4561939f);
		t.Add("z",-35f);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeInSine);
		t.Add("name",this.gameObject.name);
		// Chains straight into the run to z 90.
		t.Add("oncomplete","MovingUpAfterFirstOnRed");
		
		iTween.MoveTo(this.gameObject,t);
		
		
		
	}
	
	
	/////////////12!1
	private void  MovingUpAfterFirstOnRed() {
		if(crashB==true)return;
		BreakeiTween();
		// Update watches this state and calls StartSlowing once z reaches -15; if nothing takes
		// over, the tween ends at z 90 and DestroyF retires the car.
		currentVehState=FTUp2.VehState.MovingUpAfterFirstOnRed;
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("x",5.105474f);
		t.Add("y",0.4561939f);
		t.Add("z",90f);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","DestroyF");
		
		iTween.MoveTo(this.gameObject,t);
	}
	
	//11111111111111111111


	/////////////
	public void StartSlowing() {
		if(crashB==true)return;
		// Acts only while moving up, so a stopped or queued car is not redirected.
		if(currentVehState == FTUp2.VehState.MovingUpAfterFirstOnRedCopy2 || currentVehState == FTUp2.VehState.MovingUpAfterFullStopOnRed12 || currentVehState == FTUp2.VehState.MovingUpAfterFirstOnRed ){

			// Past -15 the car has crossed the line and keeps going; before it, the car slows to
			// stop at -15, so z -20 leads to DecreaseSpeed.
			if(transform.position.z >=  -15f ){
				MovingUpContinue();
			}
			else DecreaseSpeed();

		}
	}
	/////////////111111
	private void DecreaseSpeed()
	{
		if(crashB==true)return;
		// Cleared only in OnEnable, so CheckBeforeSemaforAmount is blocked until the truck is reused.
		decreaseBool =true;
		BreakeiTween();
		currentVehState=FTUp2.VehState.DecreaseSpeed;

		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("z",-15);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		// On arrival the car becomes the front car and publishes its speed.
		t.Add("oncomplete","OnRedLightStopped1st");
		
		iTween.MoveTo(this.gameObject,t);
		
	}




	void OnRedLightStopped1st() { //ende
		if(crashB==true)return;
		currentVehState=FTUp2.VehState.OnRedLightStopped1st;

		stoppedOnce=true;
		// Marks this car as the front one that State3 and ShouldSlow check.
		GV.V2UPf = this.gameObject;
		
		// Publishes this car's speed as the queue speed read by cars that stop behind it.
		GV.v2speed = speed;
		GetComponent<SpeedControll>().SetSpeed(speed);
		GV.VehUp2RedLightCount +=1;
		GetComponent<SpeedControll>().CreateNewV2();
		GetComponent<SpeedControll>().SetCreatedNext(true);
	}


////////////////////
	private void MovingUpContinue() {
		if(crashB==true)return;
		// StartSlowing can be reached again on later frames; this return keeps the tween from
		// restarting.
		if(currentVehState == FTUp2.VehState.MovingUpContinue)return;
		currentVehState=FTUp2.VehState.MovingUpContinue;
		
		BreakeiTween();
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		t.Add("z",50);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","MovingToExit");
		
		
		
		iTween.MoveTo(this.gameObject,t);
		// Turns physics on for the moving car and records it as the front car.
		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
		GV.V2UPf = this.gameObject;



	}
	


	/////////////
	private void DestroyF() {
		if(crashB==true)return;
		GetComponent<DisableKinematic>().EnableKin();
		GetComponent<SpeedControll>().DisableTruck("UP2");
		GetComponent<SpeedControll>().CreateNewV2();
		// The finished car adds one to the shared car count.
		GV.AmountCars+=1;
		GetComponent<SpeedControll>().TFFadeOut();
	}
	
	//11111111111111111111


	
	
	//////////////1112
	private void If_z20(){
		if(crashB==true)return;
		GetComponent<DisableKinematic>().DisableKin();
		// A car at or past -15 first rolls to -10; others go straight toward 55.
		if(transform.position.z >=  -15f ){
			ContinueFromStop();
		}
		else {
			ContinueFromMoving();
		}


		


	}

	
	private void ContinueFromMoving(){
		if(crashB==true)return;
		// Records itself as the front car, so cars behind compare against its position.
		GV.V2UPf = this.gameObject;
		
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
		currentVehState=FTUp2.VehState.ContinueFromMoving;

		
		BreakeiTween();
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		// Update cuts this move at z 38 and hands over to MovingToExit.
		t.Add("z",55);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","MovingToExit");

		iTween.MoveTo(this.gameObject,t);
	}

	//WAIT
	private void ContinueFromStop(){
		if(crashB==true)return;
		GV.V2UPf = this.gameObject;
		
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
		currentVehState=FTUp2.VehState.ContinueFromStop;

		BreakeiTween();
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);

		// Short roll to -10; Update hands over to ContinueFromMoving once z reaches -11, just
		// before the tween ends.
		t.Add("z",-10);

		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeInSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","ContinueFromMoving");
		
		iTween.MoveTo(this.gameObject,t);
	}



	private void ContinueFromStop2(){
		if(crashB==true)return;

		// Unlike ContinueFromStop, this leaves V2UPf unchanged and ends in DestroyF at z -10.
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
		currentVehState=FTUp2.VehState.ContinueFromStop2;
		
		BreakeiTween();
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		
		t.Add("z",-10);
		
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.easeOutSine);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","DestroyF");
		
		iTween.MoveTo(this.gameObject,t);
	}


	//111111111111111111111!2
	private void  MovingToExit()  {
		if(crashB==true)return;
		currentVehState=FTUp2.VehState.MovingToExit;

		BreakeiTween();
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);
		// Linear easing to the end at z 90 keeps the exit speed steady after the eased moves.
		t.Add("z",90);
		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.linear);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","DestroyF");
		iTween.MoveTo(this.gameObject,t);
		GetComponent<DisableKinematic>().DisableKin();
		GetComponent<SpeedControll>().WaitRandomSecondVeh2UpF();
	}


	////////111111111111111
	private void ContinueMoving(){
		if(crashB==true)return;
		// Only a car slowing for the line or stopped at it resumes here.
		if(currentVehState == FTUp2.VehState.OnRedLightStopped1st || currentVehState == FTUp2.VehState.DecreaseSpeed ){

			If_z20();
		}



	}




	/////////!4
	public void Crash(){

		// Set first, so every guarded method stops acting before the tween is stopped.
		crashB = true;
		BreakeiTween();
		GetComponent<DisableKinematic>().EnableKin();
		// The "UP2" tag names this lane, as in DestroyF.
		GetComponent<SpeedControll>().DisableTruck("UP2");
	}


	////////!5
	public void StopCollision(){

		// Takes its speed from SpeedControll instead of GV and runs whether or not crashB is set.
		speed = GetComponent<SpeedControll>().speed;
		currentVehState=FTUp2.VehState.StopCollision;
		
		BreakeiTween();
		Hashtable t= new Hashtable();
		t.Add("orientToPath",true);

		// Update hands over to MovingToExit at z 38, before this tween reaches 90.
		t.Add("z",90);

		t.Add("speed",speed);
		t.Add("easetype",iTween.EaseType.linear);
		t.Add("name",this.gameObject.name);
		t.Add("oncomplete","MovingToExit");

		iTween.MoveTo(this.gameObject,t);
	}



	void Update (){
		if(crashB==true)return;
		// One else-if chain picks a single branch per frame; the 2nd and 3rd stopped places below
		// form a separate if that is also checked every frame.
		if(currentVehState == FTUp2.VehState.MovingUpAfterFirstOnRed){
			if(transform.position.z >=  -15f ){
				StartSlowing();
			}
		}


		else if(currentVehState == FTUp2.VehState.StopCollision){
			if(transform.position.z >=  38f ){
				MovingToExit();
			}
			
		}




		else if(currentVehState == FTUp2.VehState.OnRedLightStopped1st || currentVehState == FTUp2.VehState.DecreaseSpeed ){
			if(GV.VU2MoveFromRed==true)ContinueMoving();
		}



		else if(currentVehState == FTUp2.VehState.ContinueFromMoving|| currentVehState == FTUp2.VehState.MovingUpContinue){
			if(transform.position.z >=  38f ){
				MovingToExit();
			}
			
		}



		else if(currentVehState == FTUp2.VehState.ContinueFromStop){
			if(transform.position.z >=  -11f ){
				ContinueFromMoving();
			}
			
		}



		/////////////TO START POSITION

		else if(currentVehState == FTUp2.VehState.MoveToStartPositiononPath1||currentVehState == FTUp2.VehState.MoveToStartPositionWithoutPath1){
			// Only a change of the light flag since the stored copy triggers State2; a steady flag
			// leaves the move running.
			if(GV.VU2MoveFromRed != MoveToStartPositiononPath1BoolToChange){
				MoveToStartPositiononPath1BoolToChange  = GV.VU2MoveFromRed;
				State2();
			}
		}



		else if( currentVehState == FTUp2.VehState.MoveToStartPositiononPath2||currentVehState == FTUp2.VehState.MoveToStartPositionWithoutPath2){
			if(GV.VU2MoveFromRed != MoveToStartPositiononPath2ToChange){
				MoveToStartPositiononPath2ToChange  = GV.VU2MoveFromRed;
				State2Copy();
			}
		}

		////////////HOW TO STOP


		else if(currentVehState == FTUp2.VehState.MovingUpTo2ndQueue){
			if(GV.VU2MoveFromRed==true){
				// Set to None first, so this branch does not fire again on the next frame.
				currentVehState=FTUp2.VehState.None;
				Wait1Sec();
			}
		}


		else if(currentVehState == FTUp2.VehState.MovingUpTo3ndQueue){
			if(GV.VU2MoveFromRed==true){
				currentVehState=FTUp2.VehState.None;
				Wait2Sec();
			}
		}



		else if(currentVehState == FTUp2.VehState.MovingUpAfterFullStopOnRed12 || currentVehState == FTUp2.VehState.MovingUpAfterFirstOnRedCopy2){
			// On red, the slot check may send the car to slow or to a queue spot; on green,
			// crossing -15 sends it on.
			if(GV.VU2MoveFromRed==false)
				 CheckBeforeSemaforAmount();
			else if(transform.position.z >=  -15f ){
				StartSlowing();
			}
		}
		
		else if(currentVehState == FTUp2.VehState.Wait2Sec){
			if(this.gameObject.transform.position.z >-19)
				CheckIfFinallyStopped24();
		}

		// Separate if, not part of the chain above.
		if(currentVehState == FTUp2.VehState.OnRedLightStopped2nd){
			if(GV.VU2MoveFromRed==true){
				currentVehState=FTUp2.VehState.None;
				Wait1Second();
			}
		}

		else if(currentVehState == FTUp2.VehState.OnRedLightStopped3rd){
			if(GV.VU2MoveFromRed==true){
				currentVehState=FTUp2.VehState.None;
				Wait2Seconds();
			}
		}

		
	}
}
