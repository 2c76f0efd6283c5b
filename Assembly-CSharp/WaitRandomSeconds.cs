/*
 * Runs the pooled traffic and the tsunami and meteor events for a crossing scene. Each of the
 * eight lane arrays has six vehicles, and they are copied into first-in-first-out lists. A Choose
 * method takes the front vehicle, writes it into a SpawnManager field and then calls the matching
 * ChooseXb; the Add methods put vehicles back in the list. The Begin methods hand every active
 * vehicle and fire truck to physics, along with the two trains for a tsunami, and stop train
 * spawning. TsunamiEnds makes them kinematic and inactive again, and RestartGame2 refills the
 * lists and calls StartsGame2. Coroutines grow the car and train speed multipliers on a timer and
 * spawn trains after random waits.
 */
using UnityEngine;
using System.Collections;

public class WaitRandomSeconds : MonoBehaviour {

	public static WaitRandomSeconds instance;
	
	/// <summary>
	/// Each of the eight lane arrays needs at least six entries, because Awake, both restart
	/// methods and both event handlers index 0 to 5 without checking Length.
	/// </summary>
	public GameObject[] Up2GOs;
	public GameObject[] Up1GOs;
	public GameObject[] Down2GOs;
	public GameObject[] Down1GOs;
	public GameObject[] Left1GOs;
	public GameObject[] Left2GOs;
	public GameObject[] Right1GOs;
	public GameObject[] Right2GOs;
	
	
	/// <summary>
	/// Percent growth for each car speed step; SetPercentage sets it, and CarSpeedIncrease
	/// overwrites it with 3 once the score passes 250.
	/// </summary>
	private float percentageIncrease;
	private float timeLoop;
	private float TrainPercentageIncrease;
	private float TrainTimeLoop;
	
	
	//using an arayList as a queue
	private ArrayList Up2sArray = new ArrayList();
	private ArrayList Up1sArray = new ArrayList();
	private ArrayList Down2sArray = new ArrayList();
	private ArrayList Down1sArray = new ArrayList();
	private ArrayList Left1sArray = new ArrayList();
	private ArrayList Left2sArray = new ArrayList();
	private ArrayList Right1sArray = new ArrayList();
	private ArrayList Right2sArray = new ArrayList();
	
	public int AmountOfStartedCounters;
	
	//setting carSpeedMultiplyer for the different levels
	public float carSpeedMultiplyer = 1.2f;
	public float trainSpeedMultiplyer = 1.4f;
	public float carMultiplyerLimit = 4f;
	public float trainMultiplyerLimit = 4f;
	/// <summary>
	/// Copies of the inspector starting multipliers, taken in Start; RestartGame restores them so a
	/// new round begins at base speed, not the grown one.
	/// </summary>
	private float resetcarSpeedMultiplyer;
	private float resettrainSpeedMultiplyer;
	
	/// <summary>
	/// Starts true; SetGameOverFalse and RestartGame clear it.
	/// </summary>
	public bool gameOverBool = true;

	private Camera cam;
	
	/// <summary>
	/// Kept by reference because Start deactivates it, and GameObject.Find does not return inactive
	/// objects, so Update could not find it again by name.
	/// </summary>
	private GameObject TsunamiButton;
	private GameObject MeteorButton;
	private GlobalVariables GV;
	/// <summary>
	/// Set only through SetGamePlayeStarted; while it is false, Update keeps both event buttons
	/// hidden.
	/// </summary>
	private bool gamePlayeStarted;
	
	/// <summary>
	/// Only TsunamiBegin and TsunamiEnds use it, reading entries 0 and 1, so it needs at least two.
	/// </summary>
	public GameObject[] trains;
	
	/// <summary>
	/// TsunamiBegin and MeteorBegin set both flags, and TsunamiEnds clears both, so either event
	/// hides both buttons in Update until it ends. TsunamiEnds does nothing while tsunami is false.
	/// </summary>
	public bool tsunami;
	public bool meteor;
	
	public void ResetAmountOfStartedCounters(){
		AmountOfStartedCounters = 0;
	}
	public void DelayGameOverF(){
		StartCoroutine("DelayGameOver");
	}
	
	// delay gameover
	IEnumerator DelayGameOver() {
		// SpawnManager.GameOver2 runs 3.5 s after DelayGameOverF; the SpawnManager object is
		// looked up by name only when the wait ends.
		yield return new WaitForSeconds(3.5f);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().GameOver2();
			
	}
	
	
	//after game over we resart the semaphors
	public void ReStartSemaphors(){

		// Two passes: all six lights run GameOverF first, and only then does each run Start2.
		// Every call finds its light by name again.
		GameObject.Find("lightDown").GetComponent<LightDown>().GameOverF();
		GameObject.Find("lightLeft").GetComponent<LightLeft>().GameOverF();
		GameObject.Find("lightRight").GetComponent<LightRight>().GameOverF();
		GameObject.Find("lightTrainDown").GetComponent<LightTrainDown>().GameOverF();
		GameObject.Find("lightTrainUp").GetComponent<LightTrainUp>().GameOverF();
		GameObject.Find("lightUp").GetComponent<LightUp>().GameOverF();
		
		GameObject.Find("lightDown").GetComponent<LightDown>().Start2();
		GameObject.Find("lightLeft").GetComponent<LightLeft>().Start2();
		GameObject.Find("lightRight").GetComponent<LightRight>().Start2();
		GameObject.Find("lightUp").GetComponent<LightUp>().Start2();
		GameObject.Find("lightTrainUp").GetComponent<LightTrainUp>().Start2();
		GameObject.Find("lightTrainDown").GetComponent<LightTrainDown>().Start2();
	}
	
	
	void Start(){
		// Captured here so RestartGame has the inspector values to go back to after the speed
		// coroutines have grown the multipliers.
		resetcarSpeedMultiplyer = carSpeedMultiplyer;
		resettrainSpeedMultiplyer = trainSpeedMultiplyer;
		cam = GameObject.Find("Main Camera").camera;
		// Street spotlights are switched on when the day light object is missing or its Light is
		// disabled; when the day light is enabled they are left as they are.
		if(GameObject.Find("Directional day") != null){
			if(!(GameObject.Find("Directional day").GetComponent(typeof(Light)) as Light).enabled){
				GameObject[] streetLights = GameObject.FindGameObjectsWithTag("StreetLight");
				foreach(GameObject sL in streetLights){
					sL.transform.FindChild("Spotlight").light.enabled = true;
				}
			}
		}else if(GameObject.Find("Directional day") == null){
			GameObject[] streetLights = GameObject.FindGameObjectsWithTag("StreetLight");
			foreach(GameObject sL in streetLights){
				sL.transform.FindChild("Spotlight").light.enabled = true;
			}
		}
		
		//added this for working on different screen resolutions
		if(((float)Screen.width/(float)Screen.height) == (3f/2f)){
			
			cam.fieldOfView = 69;
		}else if(((float)Screen.width/(float)Screen.height) == (16f/9f)){
			cam.fieldOfView = 60;
			
			GameObject.Find("MainButtons").transform.localPosition = new Vector3(-11.53125f,0,0);
			GameObject.Find("BPause").transform.localPosition = new Vector3(62.15146f,26.50814f,6.757004f);
			GameObject.Find("GUICOUNT").transform.localPosition = new Vector3(-11.20721f,0,0);
			GameObject settingsButtons  =  GameObject.Find("SettingsButtons");
			GameObject.Find("BMainMenu").transform.localPosition = new Vector3(-38.31496f,-3.857598f,-19.01286f);
			GameObject.Find("BResume").transform.localPosition = new Vector3(-36.23021f,5.720988f,-19.01286f);
			// Each child of SettingsButtons moves 10 units left in world space and keeps its y and
			// z.
			for(int i = 0; i < settingsButtons.transform.GetChildCount(); i++ ){
				settingsButtons.transform.GetChild(i).transform.position = new Vector3(settingsButtons.transform.GetChild(i).transform.position.x -10, settingsButtons.transform.GetChild(i).transform.position.y, settingsButtons.transform.GetChild(i).transform.position.z);
			}
			GameObject.Find("Shop").transform.FindChild("Left").transform.localPosition = new Vector3(-12,0,0);
			GameObject.Find("Shop").transform.FindChild("Right").transform.localPosition = new Vector3(12,0,0);
		}
		
		
		TsunamiButton = GameObject.Find("TsunamiButton");
		// It is detached from its parent before being deactivated, so activating or deactivating
		// the old parent no longer affects it and Update alone decides whether it shows.
		TsunamiButton.transform.parent = null;
		TsunamiButton.SetActive(false);
		
		MeteorButton = GameObject.Find("MeteorButton");
		MeteorButton.transform.parent = null;
		MeteorButton.SetActive(false);

		// Once inactive, these three objects can no longer be located through GameObject.Find.
		GameObject.Find("GUICOUNT").SetActive(false);
		GameObject.Find("BPause").SetActive(false);
		GameObject.Find("PauseButtons").SetActive(false);
	}
	
	public void ClickTsunamiButton()
	{
		// Puts the wave at its fixed start point and enables movement before activating it;
		// TsunamiBegin then does the rest. The T key in Update runs the same steps.
		TsunamiMovement.instance.gameObject.transform.position = new Vector3(302.1349f, 3.230042f, -249.7839f);
		TsunamiMovement.instance.canMoveWave = true;
		TsunamiMovement.instance.gameObject.SetActive(true);

		TsunamiBegin();
	}
	
	public void ClickMeteorButton(){
		GameObject.Find("MeteoritesControll").GetComponent<MeteoritesControll>().StartShower();
	}
	
	/// <summary>
	/// Only the exact string "true" sets the flag; "True" or any other text clears it.
	/// </summary>
	public void SetGamePlayeStarted(string what){
		if(what == "true"){
			gamePlayeStarted = true;
		}else{
			gamePlayeStarted = false;
		}
	}
	GameObject TsunamiSfx;
	void Update(){
		
		// A button is shown when play has started, no event is running and at least one of that
		// item is owned. The two checks below hide it when play has not started or an event is
		// running.
		if(!tsunami && gamePlayeStarted && (GV.TsunamiAmount >= 1) && !TsunamiButton.activeSelf){
			TsunamiButton.SetActive(true);
		}
		if(!meteor && gamePlayeStarted && (GV.MeteorsAmount >= 1) && !MeteorButton.activeSelf){
			MeteorButton.SetActive(true);
		}
		if(!gamePlayeStarted || tsunami){
			if(TsunamiButton.activeSelf){
				TsunamiButton.SetActive(false);
			}
		}
		if(!gamePlayeStarted || meteor){
			if(MeteorButton.activeSelf){
				MeteorButton.SetActive(false);
			}
		}

		// Pressing T starts a tsunami the same way ClickTsunamiButton does, with no check on
		// TsunamiAmount.
		if(Input.GetKeyDown("t")){
			TsunamiMovement.instance.gameObject.transform.position = new Vector3(302.1349f, 3.230042f, -249.7839f);
			TsunamiMovement.instance.canMoveWave = true;
			TsunamiMovement.instance.gameObject.SetActive(true);

			TsunamiBegin();
		}
	}

	
	public void TsunamiEnds(){
		// This guard makes a second call do nothing. MeteorBegin also sets tsunami, so this method
		// ends meteor events as well.
		if(!tsunami) return;
		this.gameObject.GetComponent<SpawnManager>().tsunamiOnTheWay = false;
		tsunami = false;
		meteor = false;
		TFFadeOut();
		Debug.Log("TsunamiEnds TsunamiEnds TsunamiEnds");

		// Turns back on the pause button collider that the Begin methods turned off.
		GameObject.Find("BPause").collider.enabled = true;
		// ResetRB makes each pooled vehicle, both trains and any fire truck still found by name
		// kinematic and inactive again.
		for(int i = 0; i < 6 ; i++){
			ResetRB(Up2GOs[i]);
			ResetRB(Up1GOs[i]);
			ResetRB(Down2GOs[i]);
			ResetRB(Down1GOs[i]);
			ResetRB(Left1GOs[i]);
			ResetRB(Left2GOs[i]);
			ResetRB(Right1GOs[i]);
			ResetRB(Right2GOs[i]);

		}
		ResetRB(this.trains[0]);
		ResetRB(this.trains[1]);
		if(GameObject.Find("FTD1") != null){
			ResetRB(GameObject.Find("FTD1"));
		}
		if(GameObject.Find("FTD2") != null){
			ResetRB(GameObject.Find("FTD2"));
		}
		if(GameObject.Find("FTL1") != null){
			ResetRB(GameObject.Find("FTL1"));
		}
		if(GameObject.Find("FTL2") != null){
			ResetRB(GameObject.Find("FTL2"));
		}
		if(GameObject.Find("FTR1") != null){
			ResetRB(GameObject.Find("FTR1"));
		}
		if(GameObject.Find("FTR2") != null){
			ResetRB(GameObject.Find("FTR2"));
		}
		if(GameObject.Find("FTUp1") != null){
			Debug.Log("ResetRB FTUp1");
			ResetRB(GameObject.Find("FTUp1"));
		}
		if(GameObject.Find("FTUp2") != null){
			ResetRB(GameObject.Find("FTUp2"));
		}
		// Fire trucks restart before RestartGame2 refills the lane lists and tells SpawnManager to
		// start again.
		CreateFireTruck.instance.RestartFireTrucks();
		RestartGame2();
		
	}
	
	/// <summary>
	/// Waits as long as the 10 s shake in TsunamiBegin, then sets the main camera to a fixed local
	/// position.
	/// </summary>
	IEnumerator resetCameraAfterShake() {
		yield return new WaitForSeconds(10f);
		GameObject camera = GameObject.Find("Main Camera");
		camera.transform.localPosition = new Vector3(0.4347806f,40.0f,-20.14721f);
	}
	/// <summary>
	/// Same reset after 5 s; MeteorBegin starts this one.
	/// </summary>
	IEnumerator resetCameraAfterShake2() {
		yield return new WaitForSeconds(5f);
		GameObject camera = GameObject.Find("Main Camera");
		camera.transform.localPosition = new Vector3(0.4347806f,40.0f,-20.14721f);
	}
	
	
	void FTFadeIn(){
		// The sound plays only when the TrSoundOff preference is 0. The new instance starts
		// silent, and FTFadeInCor raises its volume.
		if(PlayerPrefs.GetInt("TrSoundOff") == 0){
			GameObject temp = (GameObject)Object.Instantiate(Resources.Load("TsunamiSFX"));
			// A tsunami started before the last one ended drops that one's sound, which only this
			// reference could fade out and destroy.
			if(TsunamiSfx != null) Object.Destroy(TsunamiSfx);
			TsunamiSfx = temp;
			TsunamiSfx.audio.volume = 0;
			StartCoroutine("FTFadeInCor");
		}
	}
	IEnumerator FTFadeInCor(){
		// Adds 0.1 every 0.5 s, so it reaches full volume after about ten steps, roughly 5 s.
		while(TsunamiSfx.audio.volume < 1){
			TsunamiSfx.audio.volume += 0.1f;
			yield return new WaitForSeconds(0.5f);
		}
	}
	void TFFadeOut(){
		StartCoroutine("TFFadeOutCor");
	}
	IEnumerator TFFadeOutCor(){
		// If no sound was created, as when sound is off, nothing happens. Otherwise the volume
		// drops by 0.1 every 0.5 s, and the object is destroyed once silent.
		if(TsunamiSfx!= null){
			while(TsunamiSfx.audio.volume > 0){
				TsunamiSfx.audio.volume -= 0.1f;
				yield return new WaitForSeconds(0.5f);
			}
			Object.Destroy(TsunamiSfx.gameObject);
		}
	}
	
	public void TsunamiBegin(){
		// Tells SpawnManager a wave is coming before anything else changes.
		this.gameObject.GetComponent<SpawnManager>().tsunamiOnTheWay = true;
		FTFadeIn();
		
		// The pause button collider is turned off for the event, so it takes no clicks until
		// TsunamiEnds turns it back on.
		if(GameObject.Find("BPause")){
			GameObject.Find("BPause").collider.enabled = false;

		}
		
		GameObject cameraObj = GameObject.Find("Main Camera");
		iTween.ShakePosition(cameraObj, new Vector3(1f,1f,1f), 10f);
		StartCoroutine("resetCameraAfterShake");

		
		// The owned count is stored in PlayerPrefs under TsunamisBought. It is decremented there
		// and copied to GV.TsunamiAmount, so 2 becomes 1 and Update offers the button again after
		// the event.
		int amount = PlayerPrefs.GetInt("TsunamisBought");
		amount--;
		PlayerPrefs.SetInt("TsunamisBought",amount);
		GV.TsunamiAmount = PlayerPrefs.GetInt("TsunamisBought"); 
		// Stopping the pending train coroutines by name means no train spawns during the event;
		// CreateFireTruck stops the fire trucks in the same way.
		StopCoroutine("WaitRandomSecondTrainDown");
		StopCoroutine("WaitRandomSecondTrainUp");
		CreateFireTruck.instance.StopFireTruck();
		this.tsunami = true;
		// meteor is set too, so the meteor button hides during a tsunami.
		meteor = true;
		GV.tsunami = true;
		//go from static to nonstatic
		for(int i = 0; i < 6 ; i++){
			SetRBToNonStatic(Up2GOs[i]);
			SetRBToNonStatic(Up1GOs[i]);
			SetRBToNonStatic(Down2GOs[i]);
			SetRBToNonStatic(Down1GOs[i]);
			SetRBToNonStatic(Left1GOs[i]);
			SetRBToNonStatic(Left2GOs[i]);
			SetRBToNonStatic(Right1GOs[i]);
			SetRBToNonStatic(Right2GOs[i]);

		}
		// Trains are handed to physics here but not in MeteorBegin.
		SetRBToNonStatic(this.trains[0]);
		SetRBToNonStatic(this.trains[1]);
		// Fire trucks are looked up by fixed names and skipped when they are inactive or absent,
		// since Find returns null for them.
		if(GameObject.Find("FTD1") != null){
			SetRBToNonStatic(GameObject.Find("FTD1"));
		}
		if(GameObject.Find("FTD2") != null){
			SetRBToNonStatic(GameObject.Find("FTD2"));
		}
		if(GameObject.Find("FTL1") != null){
			SetRBToNonStatic(GameObject.Find("FTL1"));
		}
		if(GameObject.Find("FTL2") != null){
			SetRBToNonStatic(GameObject.Find("FTL2"));
		}
		if(GameObject.Find("FTR1") != null){
			SetRBToNonStatic(GameObject.Find("FTR1"));
		}
		if(GameObject.Find("FTR2") != null){
			SetRBToNonStatic(GameObject.Find("FTR2"));
		}
		if(GameObject.Find("FTUp1") != null){
			Debug.Log("SetRBToNonStatic FTUp1 xxxxxxxxxxxxxxxxxxxxx");
			SetRBToNonStatic(GameObject.Find("FTUp1"));
		}
		if(GameObject.Find("FTUp2") != null){
			SetRBToNonStatic(GameObject.Find("FTUp2"));
		}
	}
	
	/// <summary>
	/// Waits 4 s, then shakes the main camera for 5 s.
	/// </summary>
	IEnumerator StartShakeWhenMeteorShower(){
		yield return new WaitForSeconds(4f);
		GameObject cameraObj = GameObject.Find("Main Camera");
		iTween.ShakePosition(cameraObj, new Vector3(1f,1f,1f), 5f);
	}
	
	/// <summary>
	/// Meteor counterpart of TsunamiBegin: it sets the same flags, locks pause, decrements
	/// MeteorBought into GV.MeteorsAmount and releases the vehicles. It does not set the
	/// SpawnManager flag, play a sound or shake the camera, and the two trains keep their rigidbody
	/// state.
	/// </summary>
	public void MeteorBegin() {
		meteor = true;
		tsunami = true;
		if(GameObject.Find("BPause")){
			GameObject.Find("BPause").collider.enabled = false;
		}
		StartCoroutine("resetCameraAfterShake2");

		int amount = PlayerPrefs.GetInt("MeteorBought");
		amount--;
		PlayerPrefs.SetInt("MeteorBought",amount);
		GV.MeteorsAmount = PlayerPrefs.GetInt("MeteorBought");
		StopCoroutine("WaitRandomSecondTrainDown");
		StopCoroutine("WaitRandomSecondTrainUp");
		CreateFireTruck.instance.StopFireTruck();
		GV.tsunami = true;
		//go from static to nonstatic
		for(int i = 0; i < 6 ; i++){
			SetRBToNonStatic(Up2GOs[i]);
			SetRBToNonStatic(Up1GOs[i]);
			SetRBToNonStatic(Down2GOs[i]);
			SetRBToNonStatic(Down1GOs[i]);
			SetRBToNonStatic(Left1GOs[i]);
			SetRBToNonStatic(Left2GOs[i]);
			SetRBToNonStatic(Right1GOs[i]);
			SetRBToNonStatic(Right2GOs[i]);

		}
		if(GameObject.Find("FTD1") != null){
			SetRBToNonStatic(GameObject.Find("FTD1"));
		}
		if(GameObject.Find("FTD2") != null){
			SetRBToNonStatic(GameObject.Find("FTD2"));
		}
		if(GameObject.Find("FTL1") != null){
			SetRBToNonStatic(GameObject.Find("FTL1"));
		}
		if(GameObject.Find("FTL2") != null){
			SetRBToNonStatic(GameObject.Find("FTL2"));
		}
		if(GameObject.Find("FTR1") != null){
			SetRBToNonStatic(GameObject.Find("FTR1"));
		}
		if(GameObject.Find("FTR2") != null){
			SetRBToNonStatic(GameObject.Find("FTR2"));
		}
		if(GameObject.Find("FTUp1") != null){
			Debug.Log("SetRBToNonStatic FTUp1 xxxxxxxxxxxxxxxxxxxxx");
			SetRBToNonStatic(GameObject.Find("FTUp1"));
		}
		if(GameObject.Find("FTUp2") != null){
			SetRBToNonStatic(GameObject.Find("FTUp2"));
		}
	}

	/// <summary>
	/// Undoes SetRBToNonStatic for one object. Gravity is turned off if it has a rigidbody. Then,
	/// only if the object is active, it is deactivated, re-tagged from its name, locked in rotation
	/// and height, and made kinematic. Inactive objects only have gravity turned off.
	/// </summary>
	private void ResetRB(GameObject RB){
		if(RB.rigidbody != null){
			RB.rigidbody.useGravity = false;
		}
		if(((RB.gameObject.activeSelf) && (RB.name.Length >= 7) && (RB.gameObject.name.Substring(0,7) == "Vehicle"))){
			RB.SetActive(false);
			// Longer prefixes are tested before their shorter forms: "VehicleLeftDown" before
			// "VehicleLeft" and "VehicleRightUp" before "VehicleRight". So VehicleLeftDown3 gets
			// VL1 rather than VL2. A Vehicle name matching none of these keeps the ReadyForTsunami
			// tag.
			if(RB.name.Length >= 12 && RB.name.Substring(0,12) == "VehicleDown1"){
				RB.gameObject.tag = "VD1";
			}else if(RB.name.Length >= 12 && RB.name.Substring(0,12) == "VehicleDown2"){
				RB.gameObject.tag = "VD2";
			}else if(RB.name.Length >= 15 && RB.name.Substring(0,15) == "VehicleLeftDown"){
				RB.gameObject.tag = "VL1";
			}else if(RB.name.Length >= 11 && RB.name.Substring(0,11) == "VehicleLeft"){
				RB.gameObject.tag = "VL2";
			}else if(RB.name.Length >= 14 && RB.name.Substring(0,14) == "VehicleRightUp"){
				RB.gameObject.tag = "VR1";
			}else if(RB.name.Length >= 12 && RB.name.Substring(0,12) == "VehicleRight"){
				RB.gameObject.tag = "VR2";
			}else if(RB.name.Length >= 10 && RB.name.Substring(0,10) == "VehicleUp1"){
				RB.gameObject.tag = "VU1";
			}else if(RB.name.Length >= 10 && RB.name.Substring(0,10) == "VehicleUp2"){
				RB.gameObject.tag = "VU2";
			}
			RB.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionY;
			RB.rigidbody.isKinematic = true;
		}else if((RB.gameObject.activeSelf) && (RB.name.Length >= 2) && (RB.gameObject.name.Substring(0,2) == "FT")){
			Debug.Log("RESET FIRE TRUCK AFTER TSUNAMI");
			RB.SetActive(false);
			RB.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionY;
			RB.gameObject.tag = "FireTruck";
			RB.rigidbody.isKinematic = true;
		}else if((RB.gameObject.activeSelf) && (RB.gameObject.name.Substring(0,5) == "train")){
			RB.SetActive(false);
			// An object named exactly "train" is tagged TrainUp; any other name starting with
			// train becomes TrainDown. Trains freeze all rotation but, unlike cars, their height
			// is not locked.
			if(RB.name == "train"){
				RB.gameObject.tag = "TrainUp";
			}else{
				RB.gameObject.tag = "TrainDown";
			}
			RB.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			RB.rigidbody.isKinematic = true;
		}
	}
	/// <summary>
	/// Only active objects change: the tag becomes ReadyForTsunami and the rigidbody stops being
	/// kinematic, so physics moves it. Inactive pooled vehicles are left untouched.
	/// </summary>
	private void SetRBToNonStatic(GameObject RB){
		if(RB.gameObject.activeSelf){
			if(RB.name.Substring(0,2) == "FT"){
				Debug.Log("SetRBToNonStatic function");
			}
			RB.gameObject.tag = "ReadyForTsunami";
			RB.rigidbody.isKinematic = false;
		}
	}

	void Awake(){
		// GV is found in Awake so that Update and the Begin methods can read it; if no
		// GlobalVariables object exists, this line throws.
		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
		// GetComponent on this object returns this component, so instance refers to it.
		instance = GetComponent(typeof(WaitRandomSeconds)) as WaitRandomSeconds;
		// Each list starts with its lane's six vehicles in array order, so the first ChooseUp2Obj
		// hands out Up2GOs[0].
		for(int i = 0; i < 6; i ++){
			this.Up2sArray.Add(this.Up2GOs[i]);
			this.Up1sArray.Add(this.Up1GOs[i]);
			this.Down2sArray.Add(this.Down2GOs[i]);
			this.Down1sArray.Add(this.Down1GOs[i]);
			this.Left1sArray.Add(this.Left1GOs[i]);
			this.Left2sArray.Add(this.Left2GOs[i]);
			this.Right1sArray.Add(this.Right1GOs[i]);
			this.Right2sArray.Add(this.Right2GOs[i]);
		}
	}

	/// <summary>
	/// Clears the game-over flag and starts the fire trucks.
	/// </summary>
	public void SetGameOverFalse(){
		this.gameOverBool = false;
		CreateFireTruck.instance.StartFireTruck();
	}
	
	/// <summary>
	/// Restores the pools after an event. Every child under each pooled vehicle is destroyed, and
	/// its scale and box collider are set back before it is deactivated. Then the lists are rebuilt
	/// in array order, SpawnManager.StartsGame2 is called and GV.tsunami is cleared.
	/// </summary>
	private void RestartGame2(){
		for(int i = 0; i < 6; i++){
			this.Up2sArray.Clear();
			this.Up1sArray.Clear();
			this.Down2sArray.Clear();
			this.Down1sArray.Clear();
			this.Left1sArray.Clear();
			this.Left2sArray.Clear();
			this.Right1sArray.Clear();
			this.Right2sArray.Clear();
			
			this.Up2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			// Object.Destroy takes effect at the end of the frame, so the child count does not
			// fall during this loop and every child is visited.
			for(int child = 0; child <this.Up2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Up2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Up2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Up2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Up2GOs[i].SetActive(false);
			
			this.Up1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Up1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Up1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Up1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Up1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Up1GOs[i].SetActive(false);
			
			this.Down2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Down2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Down2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Down2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Down2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Down2GOs[i].SetActive(false);
			
			this.Down1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Down1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Down1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Down1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Down1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Down1GOs[i].SetActive(false);
			
			this.Left1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Left1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Left1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Left1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Left1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Left1GOs[i].SetActive(false);
			
			this.Left2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Left2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Left2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Left2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Left2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Left2GOs[i].SetActive(false);
			
			this.Right1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Right1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Right1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Right1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Right1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Right1GOs[i].SetActive(false);
			
			this.Right2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Right2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Right2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Right2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Right2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Right2GOs[i].SetActive(false);
		}
		// Refilling after the loop gives each list exactly six entries in array order, whatever
		// was queued before.
		for(int i = 0; i < 6; i ++){
			this.Up2sArray.Add(this.Up2GOs[i]);
			this.Up1sArray.Add(this.Up1GOs[i]);
			this.Down2sArray.Add(this.Down2GOs[i]);
			this.Down1sArray.Add(this.Down1GOs[i]);
			this.Left1sArray.Add(this.Left1GOs[i]);
			this.Left2sArray.Add(this.Left2GOs[i]);
			this.Right1sArray.Add(this.Right1GOs[i]);
			this.Right2sArray.Add(this.Right2GOs[i]);
		}
		this.gameObject.GetComponent<SpawnManager>().StartsGame2();
		GV.tsunami = false;		
	}
	
	/// <summary>
	/// Full round restart. It empties the four light texts, restarts fire trucks, clears
	/// gameOverBool, stops both speed coroutines and puts both multipliers back to their Start
	/// values. It then resets the vehicle pools the same way RestartGame2 does, but it does not
	/// call SpawnManager or clear GV.tsunami.
	/// </summary>
	public void RestartGame(){
		(GameObject.Find("LightD").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty;
		(GameObject.Find("LightL").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty;
		(GameObject.Find("LightR").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty;
		(GameObject.Find("LightU").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty;
		CreateFireTruck.instance.RestartFireTrucks();
		this.gameOverBool = false;
		// Both loops are stopped here; one still running would keep growing the multipliers after
		// they are reset.
		StopCoroutine("CarSpeedIncrease");
		StopCoroutine("TrainSpeedIncrease");
		carSpeedMultiplyer = resetcarSpeedMultiplyer;
		trainSpeedMultiplyer = resettrainSpeedMultiplyer;
		
		for(int i = 0; i < 6; i++){
			this.Up2sArray.Clear();
			this.Up1sArray.Clear();
			this.Down2sArray.Clear();
			this.Down1sArray.Clear();
			this.Left1sArray.Clear();
			this.Left2sArray.Clear();
			this.Right1sArray.Clear();
			this.Right2sArray.Clear();
			
			this.Up2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child <this.Up2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Up2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Up2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Up2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Up2GOs[i].SetActive(false);
			
			this.Up1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Up1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Up1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Up1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Up1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Up1GOs[i].SetActive(false);
			
			this.Down2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Down2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Down2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Down2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Down2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Down2GOs[i].SetActive(false);
			
			this.Down1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Down1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Down1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Down1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Down1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Down1GOs[i].SetActive(false);
			
			this.Left1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Left1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Left1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Left1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Left1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Left1GOs[i].SetActive(false);
			
			this.Left2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Left2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Left2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Left2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Left2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Left2GOs[i].SetActive(false);
			
			this.Right1GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Right1GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Right1GOs[i].transform.GetChild(child).gameObject);
			}
			this.Right1GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Right1GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Right1GOs[i].SetActive(false);
			
			this.Right2GOs[0].GetComponent<SpeedControll>().firsttime = true;
			for(int child = 0; child < this.Right2GOs[i].transform.GetChildCount(); child++){
				Destroy(this.Right2GOs[i].transform.GetChild(child).gameObject);
			}
			this.Right2GOs[i].transform.localScale = new Vector3(1f,1f,2.401508f);
			this.Right2GOs[i].GetComponent<BoxCollider>().size = new Vector3(1f,0.4f,1.27f);
			this.Right2GOs[i].SetActive(false);

		}
		for(int i = 0; i < 6; i ++){
			this.Up2sArray.Add(this.Up2GOs[i]);
			this.Up1sArray.Add(this.Up1GOs[i]);
			this.Down2sArray.Add(this.Down2GOs[i]);
			this.Down1sArray.Add(this.Down1GOs[i]);
			this.Left1sArray.Add(this.Left1GOs[i]);
			this.Left2sArray.Add(this.Left2GOs[i]);
			this.Right1sArray.Add(this.Right1GOs[i]);
			this.Right2sArray.Add(this.Right2GOs[i]);
		}

	}
	
	//this function adds the passed referemce to the Up2sArray
	public void AddToUp2sArray(GameObject toAdd){
		// Adds at the back, so this vehicle is handed out after every one already queued;
		// duplicates are not checked.
		this.Up2sArray.Add(toAdd);
	}
	//we remove the first object from the Up2sArray and choose it
	public void ChooseUp2Obj(){
		// The front entry is written to SpawnManager.Up2OK before it is removed, and ChooseUP2b
		// runs only after that, so that method sees the chosen vehicle. An empty list makes the
		// ArrayList indexer throw ArgumentOutOfRangeException.
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Up2OK = (GameObject)this.Up2sArray[0];
		this.Up2sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseUP2b();
	}
	public void AddToUp1sArray(GameObject toAdd){
		this.Up1sArray.Add(toAdd);
	}
	public void ChooseUp1Obj(){
		// The remaining lanes repeat this hand-off, each list paired with its own OK field and its
		// own Choose...b method.
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Up1OK = (GameObject)this.Up1sArray[0];
		this.Up1sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseUP1b();
	}
	public void AddToDown1sArray(GameObject toAdd){
		this.Down1sArray.Add(toAdd);
	}
	public void ChooseDown1Obj(){
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Down1OK = (GameObject)this.Down1sArray[0];
		this.Down1sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseDown1b();
	}
	public void AddToDown2sArray(GameObject toAdd){
		this.Down2sArray.Add(toAdd);
	}
	public void ChooseDown2Obj(){
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Down2OK = (GameObject)this.Down2sArray[0];
		this.Down2sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseDown2b();
	}
	public void AddToLeft1sArray(GameObject toAdd){
		this.Left1sArray.Add(toAdd);
	}
	public void ChooseLeft1Obj(){
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Left1OK = (GameObject)this.Left1sArray[0];
		this.Left1sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseLeft1b();
	}
	public void AddToLeft2sArray(GameObject toAdd){
		this.Left2sArray.Add(toAdd);
	}
	public void ChooseLeft2Obj(){
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Left2OK = (GameObject)this.Left2sArray[0];
		this.Left2sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseLeft2b();
	}
	public void AddToRight1sArray(GameObject toAdd){
		this.Right1sArray.Add(toAdd);
	}
	public void ChooseRight1Obj(){
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Right1OK = (GameObject)this.Right1sArray[0];
		this.Right1sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseRight1b();
	}
	public void AddToRight2sArray(GameObject toAdd){
		this.Right2sArray.Add(toAdd);
	}
	public void ChooseRight2Obj(){
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().Right2OK = (GameObject)this.Right2sArray[0];
		this.Right2sArray.RemoveAt(0);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().ChooseRight2b();
	}
	
	//we receive from SpawnManager.cs the percentage of the increased speed and the time loop (every time the method SetTimeLoop is invoked we restart the evaluation of carSpeedMultiplyer)
	public void SetPercentage(float perc){
		this.percentageIncrease = perc;
	}
	
	public void SetTimeLoop(float timeloop){
		// Stopping and then starting by name ends any running CarSpeedIncrease, so only one loop
		// grows the multiplier and its wait starts over.
		this.timeLoop = timeloop;
		StopCoroutine("CarSpeedIncrease");
		StartCoroutine("CarSpeedIncrease");
	}
	
	public void SetTrainPercentage(float perc){
		this.TrainPercentageIncrease = perc;
	}
	
	public void SetTrainTimeLoop(float timeloop){
		// Same restart for TrainSpeedIncrease, so only one train loop runs.
		this.TrainTimeLoop = timeloop;
		StopCoroutine("TrainSpeedIncrease");
		StartCoroutine("TrainSpeedIncrease");
	}
	
	
	
	IEnumerator CarSpeedIncrease(){
		int score = 0;
		while(true){
			// Each pass reads the combined score GV.AmountCars + GV.AmountTrams. At 250 or less
			// the wait is 15 s and the percent from SetPercentage is kept; above 250 the wait is
			// 25 s and the percent is forced to 3. After the wait, if the multiplier is still
			// below the limit, it grows by that percent: 1.2 at 3% becomes 1.236.
			score = GV.AmountCars + GV.AmountTrams;
			if(score <= 250){
				timeLoop = 15f;
			}else{
				timeLoop = 25f;
				percentageIncrease = 3f;
			}
			yield return new WaitForSeconds(this.timeLoop);
			// The limit is checked before growing, so the last step can pass it: 3.9 at 3% becomes
			// 4.017, and growth stops after that.
			if(carSpeedMultiplyer < carMultiplyerLimit){
				carSpeedMultiplyer = carSpeedMultiplyer + carSpeedMultiplyer*(this.percentageIncrease/100f);
			}
		}
	}
	
	IEnumerator TrainSpeedIncrease(){
		int score = 0;
		while(true){
			// Same rules as the car loop, using the train fields; the default 1.4 at 3% becomes
			// 1.442.
			score = GV.AmountCars + GV.AmountTrams;
			if(score <= 250){
				TrainTimeLoop = 15f;
			}else{
				TrainTimeLoop = 25f;
				TrainPercentageIncrease = 3f;
			}
			yield return new WaitForSeconds(this.TrainTimeLoop);
			if(trainSpeedMultiplyer < trainMultiplyerLimit){
				trainSpeedMultiplyer = trainSpeedMultiplyer + trainSpeedMultiplyer*(this.TrainPercentageIncrease/100f);
			}
		}
	}
	
	public void WaitRandomSecondTrainUpF(){
		StartCoroutine("WaitRandomSecondTrainUp");
	}
	IEnumerator WaitRandomSecondTrainUp() {
		// Waits a random 5 to 15 s, then has SpawnManager create the train. TsunamiBegin and
		// MeteorBegin stop this coroutine by name before it fires.
		yield return new WaitForSeconds(Random.Range(5f,15f));
		this.gameObject.GetComponent<SpawnManager>().CreateTrain1();			
	}
	public void WaitRandomSecondTrainDownF(){
		StartCoroutine("WaitRandomSecondTrainDown");
	}
	IEnumerator WaitRandomSecondTrainDown() {
		// Same random 5 to 15 s wait as the up train, then CreateTrain2.
		yield return new WaitForSeconds(Random.Range(5f,15f));
		this.gameObject.GetComponent<SpawnManager>().CreateTrain2();		
	}
}
