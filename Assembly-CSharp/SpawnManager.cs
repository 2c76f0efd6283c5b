/*
 * Runs the round lifecycle of a traffic game: it resets shared state, starts play, spawns vehicles
 * on eight lanes plus two trains, handles game over and returns to the menu. Awake finds
 * GlobalVariables (GV), and every later step reads and writes the shared flags, speeds, counters
 * and lane references kept there. OnEnable runs a fixed reset chain (flags, then speeds, then
 * counts, then Setup), and BackToMainMenu2 runs it again after each round. Each lane has an "a"
 * method that defers to WaitRandomSeconds and a public "b" method that activates the lane object
 * and attaches a random car model. Update advances a full-screen fade that OnGUI draws, and it
 * spins the menu while the state is RotateMenu.
 */
using System;
using UnityEngine;
public class SpawnManager : MonoBehaviour
{
	/// <summary>
	/// Shared game state, looked up by object name in Awake; nearly every method here writes
	/// through it, so it must be set before OnEnable runs.
	/// </summary>
	private GlobalVariables GV;
	public GameObject VehClassic;
	public GameObject VehNormal;
	public GameObject VehHatchback;
	public GameObject VehSuv;
	public GameObject VehVan;
	public GameObject VehWagon;
	public GameObject VehTrainDown;
	public GameObject VehTrainUp;
	/// <summary>
	/// Added to the center object's rotation once per frame while in the menu; 0.25 degrees about Y
	/// per frame is 15 degrees per second at 60 frames per second.
	/// </summary>
	private Vector3 rotateV3 = new Vector3(0f, 0.25f, 0f);
	/// <summary>
	/// Only gates the menu spin in Update: Setup sets RotateMenu and StartsGame sets None.
	/// </summary>
	private GameStats currentGameState;
	public GameObject center;
	public GameObject HighScoreCounter;
	public GameObject boxes;
	public GameObject semaphors;
	public GameObject zoomSwipeControll;
	public GameObject GUICOUNT;
	/// <summary>
	/// While true, both CreateTrain methods and all eight "a" lane methods return without doing
	/// anything, so no new train or car spawns through this class.
	/// </summary>
	public bool tsunamiOnTheWay;
	public GameObject train1;
	public GameObject train2;
	/// <summary>
	/// Indexed with Random.Range(0, 34), which yields 0 to 33, so the array needs at least 34
	/// entries or a normal car spawn throws.
	/// </summary>
	public Material[] normalCarMats;
	/// <summary>
	/// Collects cars plus trams in BackToMainMenu2, goes to ReportScore, and is set back to 0
	/// straight after.
	/// </summary>
	private int ScoreToSend;
	public GameObject GAMEOVER;
	public GameObject GameObjectCollider;
	public GameObject ShareScore;
	public GameObject GameCenter;
	public GameObject BPause;
	public GameObject MainButtons;
	/// <summary>
	/// Scene object reused as the Up2 lane vehicle; ChooseUP2b activates it and stores it in
	/// GV.VehUp2 instead of instantiating a new lane object.
	/// </summary>
	public GameObject Up2OK;
	private GameObject VehUp2p;
	/// <summary>
	/// Scratch reference overwritten on every spawn: the new model, or for a normal car its first
	/// child that receives the material.
	/// </summary>
	private GameObject ActualCarGraphic;
	public GameObject Up1OK;
	private GameObject VehUp1p;
	public GameObject Down1OK;
	private GameObject VehDown1p;
	public GameObject Down2OK;
	private GameObject VehDown2p;
	public GameObject Right1OK;
	private GameObject VehRight1p;
	public GameObject Right2OK;
	private GameObject VehRight2p;
	public GameObject Left1OK;
	private GameObject VehLeft1p;
	public GameObject Left2OK;
	private GameObject VehLeft2p;
	/// <summary>
	/// Opaque end of the fade; Update lerps between this black and Color.clear.
	/// </summary>
	private Color color = Color.black;
	/// <summary>
	/// Fade length in seconds of scaled time; with 1 a fade lasts about one second, or about a
	/// third of that while timeScale is 3.
	/// </summary>
	private float time = 1f;
	private bool fadeIn;
	private bool fadeOut;
	/// <summary>
	/// Seconds elapsed in the running fade; every place that starts a fade sets it back to 0.
	/// </summary>
	private float currentTime;
	/// <summary>
	/// Tint that OnGUI applies to WhiteTexture; Update recomputes it each frame while a fade runs.
	/// </summary>
	private Color colorLerp;
	public Texture WhiteTexture;
	private void Awake()
	{
		// Awake runs before OnEnable, so GV is ready for the reset chain; if no object has this
		// name, Find returns null and GetComponent throws.
		this.GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
	}
	private void OnEnable()
	{
		// Clears every semaphore flag and every lane's move-from-red flag, so a new round starts
		// with all of them false.
		this.GV.SemaforLeft = false;
		this.GV.SemaforDown = false;
		this.GV.SemaforRight = false;
		this.GV.SemaforUp = false;
		this.GV.SemaforTrainDown = false;
		this.GV.SemaforTrainUp = false;
		this.GV.VD1MoveFromRed = false;
		this.GV.VD2MoveFromRed = false;
		this.GV.VL1MoveFromRed = false;
		this.GV.VL2MoveFromRed = false;
		this.GV.VR1MoveFromRed = false;
		this.GV.VR2MoveFromRed = false;
		this.GV.VU1MoveFromRed = false;
		this.GV.VU2MoveFromRed = false;
		// OnEnable, ResetFloats, ResetInts and Setup run as one chain, each calling the next, so
		// calling OnEnable alone resets everything and re-enters the menu state.
		this.ResetFloats();
	}
	private void ResetFloats()
	{
		// Zeroes the eight per-lane speeds kept in GV before the counters are cleared.
		this.GV.v1speed = 0f;
		this.GV.v2speed = 0f;
		this.GV.vd1speed = 0f;
		this.GV.vd2speed = 0f;
		this.GV.vl1speed = 0f;
		this.GV.vl2speed = 0f;
		this.GV.vr1speed = 0f;
		this.GV.vr2speed = 0f;
		this.ResetInts();
	}
	private void ResetInts()
	{
		// Clears the car and tram totals that BackToMainMenu2 adds into the reported score, plus
		// the red-light count of each of the eight lanes.
		this.GV.AmountCars = 0;
		this.GV.AmountTrams = 0;
		this.GV.VehDown1RedLightCount = 0;
		this.GV.VehDown2RedLightCount = 0;
		this.GV.VehLeft1RedLightCount = 0;
		this.GV.VehLeft2RedLightCount = 0;
		this.GV.VehRight1RedLightCount = 0;
		this.GV.VehRight2RedLightCount = 0;
		this.GV.VehUp1RedLightCount = 0;
		this.GV.VehUp2RedLightCount = 0;
		this.Setup();
	}
	private void Setup()
	{
		// Registers this object in GV, then puts the state into RotateMenu so Update spins the
		// center until StartsGame sets None.
		this.GV.SpawnManager = gameObject;
		this.currentGameState = GameStats.RotateMenu;
	}
	public void StartsGame()
	{
		// WaitRandomSeconds receives the flag as the string "true", and GameOver1 later passes
		// "false".
		WaitRandomSeconds.instance.SetGamePlayeStarted("true");
		this.HighScoreCounter.GetComponent<HighScoreCounter>().ResetHScoreSystemAfterStart();
                WaitRandomSeconds.instance.SetGameOverFalse();
        // Stopping the menu spin and zeroing the center's angles gives every round the same
        // starting view.
        this.currentGameState = GameStats.None;
        this.center.transform.eulerAngles = Vector3.zero;
		// The car and the train speed-up loops each get their percentage and loop time.
		WaitRandomSeconds.instance.SetPercentage(this.GV.CarsIncreasePercentage);
		WaitRandomSeconds.instance.SetTimeLoop(this.GV.CarsIncreaseSecondsLoop);
		WaitRandomSeconds.instance.SetTrainPercentage(this.GV.TrainsIncreasePercentage);
		WaitRandomSeconds.instance.SetTrainTimeLoop(this.GV.TrainsIncreaseSecondsLoop);
		// Gameplay objects are switched on together with all their children before ZoomControl is
		// reset, so ResetValues works on an active object.
		this.boxes.SetActiveRecursively(true);
		this.semaphors.SetActiveRecursively(true);
		this.zoomSwipeControll.SetActiveRecursively(true);
		this.zoomSwipeControll.GetComponent<ZoomControl>().ResetValues();
        this.GUICOUNT.SetActiveRecursively(true);
		// Starts the black-to-clear fade; colorLerp begins clear and Update replaces it with the
		// lerped color each frame.
		this.fadeIn = true;
		this.currentTime = 0f;
		this.colorLerp = Color.clear;
		// Semaphores restart before any train or lane is spawned.
		WaitRandomSeconds.instance.ReStartSemaphors();
		// Both trains and then all eight lanes are asked to spawn, and each of these calls returns
		// early while tsunamiOnTheWay is set.
		this.CreateTrain1();
		this.CreateTrain2();
		this.ChooseUP2a();
		this.ChooseUP1a();
		this.ChooseDown1a();
		this.ChooseDown2a();
		this.ChooseRight1a();
		this.ChooseRight2a();
		this.ChooseLeft1a();
		this.ChooseLeft2a();
	}
	/// <summary>
	/// Respawns trains and lanes inside a round: it stops the fire truck and zeroes only the
	/// red-light counts, and leaves the UI, fade, game state, speeds and car or tram totals alone.
	/// </summary>
	public void StartsGame2()
	{
		Debug.Log("ResetInts222 ResetInts222 ResetInts222 ResetInts222");
		GameObject.Find("CreateFireTruck").GetComponent<CreateFireTruck>().StopFireTruck();
		this.GV.VehDown1RedLightCount = 0;
		this.GV.VehDown2RedLightCount = 0;
		this.GV.VehLeft1RedLightCount = 0;
		this.GV.VehLeft2RedLightCount = 0;
		this.GV.VehRight1RedLightCount = 0;
		this.GV.VehRight2RedLightCount = 0;
		this.GV.VehUp1RedLightCount = 0;
		this.GV.VehUp2RedLightCount = 0;
		this.CreateTrain1();
		this.CreateTrain2();
		this.ChooseUP2a();
		this.ChooseUP1a();
		this.ChooseDown1a();
		this.ChooseDown2a();
		this.ChooseRight1a();
		this.ChooseRight2a();
		this.ChooseLeft1a();
		this.ChooseLeft2a();
	}
	/// <summary>
	/// Reuses the train1 scene object rather than creating one and stores it in GV as the up train;
	/// train2 becomes the down train below.
	/// </summary>
	public void CreateTrain1()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		this.train1.SetActiveRecursively(true);
		this.GV.TrainUpGo = this.train1;
	}
	public void CreateTrain2()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		this.train2.SetActiveRecursively(true);
		this.GV.TrainDownGO = this.train2;
	}
	/// <summary>
	/// Stops the fire truck and then runs the full teardown; clicktorestart runs the same teardown
	/// without stopping the fire truck.
	/// </summary>
	public void BackToMainMenu()
	{
		GameObject.Find("CreateFireTruck").GetComponent<CreateFireTruck>().StopFireTruck();
		this.BackToMainMenu2();
	}
	public void BackToMainMenu2()
	{
		Debug.Log("BackToMainMenu");
		// Sets up a fade-out, but fadeIn is also set further down and both Update and OnGUI test
		// fadeIn first, so the black-to-clear fade is the one that plays.
		this.fadeOut = true;
		this.currentTime = 0f;
		this.colorLerp = Color.clear;
		// Hides the game-over collider and share button before the score is gathered.
		this.GameObjectCollider.SetActive(false);
		this.ShareScore.SetActive(false);
		// The score is cars plus trams read from GV, for example 12 cars and 3 trams report 15;
		// both are read before OnEnable below zeroes them.
		this.ScoreToSend += this.GV.AmountCars;
		// Each of the four lights is found by object name and has its After7Seconds state changed
		// before the round is torn down.
		GameObject.Find("lightDown").GetComponent<After7Seconds>().changealreadyStartedWhenGoingToRed();
		GameObject.Find("lightLeft").GetComponent<After7Seconds>().changealreadyStartedWhenGoingToRed();
		GameObject.Find("lightRight").GetComponent<After7Seconds>().changealreadyStartedWhenGoingToRed();
		GameObject.Find("lightUp").GetComponent<After7Seconds>().changealreadyStartedWhenGoingToRed();
		this.ScoreToSend += this.GV.AmountTrams;
		// The high score is saved and the WaitRandomSeconds counters are reset before the score
		// goes to GameCenter.
		this.HighScoreCounter.GetComponent<HighScoreCounter>().SaveHScoreAfterGameOver();
		WaitRandomSeconds.instance.ResetAmountOfStartedCounters();
		WaitRandomSeconds.instance.RestartGame();
		this.GameCenter.GetComponent<GameCenter>().ReportScore(this.ScoreToSend);
        Debug.Log("ResportScore");
		// Clearing the total after reporting keeps the next round's report from including this
		// round's points.
		this.ScoreToSend = 0;
		this.center.transform.eulerAngles = Vector3.zero;
		this.BPause.SetActive(false);
		// Turns off the game-over screen, boxes, trains, semaphores, zoom control and counter GUI,
		// and then brings the main buttons back.
		this.GAMEOVER.SetActiveRecursively(false);
		this.boxes.SetActiveRecursively(false);
		this.train1.SetActiveRecursively(false);
		this.train2.SetActiveRecursively(false);
		this.semaphors.SetActiveRecursively(false);
		this.zoomSwipeControll.SetActiveRecursively(false);
		this.GUICOUNT.SetActiveRecursively(false);
		this.fadeIn = true;
		this.currentTime = 0f;
		this.colorLerp = Color.clear;
		this.MainButtons.SetActiveRecursively(true);
		// Rerunning the reset chain clears the shared state and sets RotateMenu, so the menu
		// starts spinning again.
		this.OnEnable();
		AudioListenerControll.instance.StartHideFBConnect();
	}
	/// <summary>
	/// Spawning is handed to WaitRandomSeconds; this class does its own part only in ChooseUP2b.
	/// </summary>
	public void ChooseUP2a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseUp2Obj();
	}
	/// <summary>
	/// Counts the spawn, makes Up2OK the current Up2 vehicle in GV and activates it, then attaches
	/// a graphic: Random.Range(0, 2) gives 0 or 1, so half the spawns get a normal car and the
	/// other half one of five models.
	/// </summary>
	public void ChooseUP2b()
	{
		this.GV.SpawnedUp2++;
		this.VehUp2p = this.Up2OK;
		this.GV.VehUp2 = this.Up2OK;
		this.GV.VehUp2.SetActive(true);
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalUp2();
			return;
		}
		this.CreateOtherUp2();
	}
	/// <summary>
	/// Random.Range(0, 5) yields 0 to 4 and every value has a case, so each model gets about one
	/// spawn in ten overall.
	/// </summary>
	private void CreateOtherUp2()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateUp2Classic();
			break;
		case 1:
			this.CreateUp2Hatchback();
			break;
		case 2:
			this.CreateUp2Suv();
			break;
		case 3:
			this.CreateUp2Van();
			break;
		case 4:
			this.CreateUp2Wagon();
			break;
		}
	}
	/// <summary>
	/// Builds a normal car: the instance is scaled to 0.234164, turned to yaw 180 in world space,
	/// parented to the lane object and offset 0.3 down in that object's local space; the lane
	/// object's own scale stays as it is.
	/// </summary>
	private void CreateNormalUp2()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehUp2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		// Assigning the parent this way keeps the world rotation set just above, and the
		// localPosition that follows places the model relative to the lane object.
		this.ActualCarGraphic.transform.parent = this.GV.VehUp2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		// The material goes on the instance's first child, so the VehNormal prefab needs a child
		// with a Renderer at index 0; sharedMaterial swaps which material is used without copying
		// it.
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	/// <summary>
	/// The other five models first set the lane object's scale to 1.955, 1.955, 4.715, then attach
	/// the model pitched -90 on X, with the same parent and offset steps as the normal car.
	/// </summary>
	private void CreateUp2Classic()
	{
		this.GV.VehUp2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehUp2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Only the hatchback also tells the lane object's SpeedControll to change its collider size.
	/// </summary>
	private void CreateUp2Hatchback()
	{
		this.GV.VehUp2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehUp2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehUp2.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	/// <summary>
	/// Same steps as the classic model with the SUV prefab.
	/// </summary>
	private void CreateUp2Suv()
	{
		this.GV.VehUp2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehUp2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateUp2Van()
	{
		this.GV.VehUp2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehUp2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateUp2Wagon()
	{
		this.GV.VehUp2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehUp2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Lane Up1 follows exactly the same steps as Up2, with Up1OK, GV.VehUp1 and the SpawnedUp1
	/// counter.
	/// </summary>
	public void ChooseUP1a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseUp1Obj();
	}
	public void ChooseUP1b()
	{
		this.GV.SpawnedUp1++;
		this.VehUp1p = this.Up1OK;
		this.GV.VehUp1 = this.Up1OK;
		this.GV.VehUp1.SetActive(true);
		// The same coin flip: 0 gives a normal car, 1 picks one of the five other models.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalUp1();
			return;
		}
		this.CreateOtherUp1();
	}
	private void CreateOtherUp1()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateUp1Classic();
			break;
		case 1:
			this.CreateUp1Hatchback();
			break;
		case 2:
			this.CreateUp1Suv();
			break;
		case 3:
			this.CreateUp1Van();
			break;
		case 4:
			this.CreateUp1Wagon();
			break;
		}
	}
	/// <summary>
	/// Normal cars on Up1 use the same yaw of 180 as on Up2.
	/// </summary>
	private void CreateNormalUp1()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehUp1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	private void CreateUp1Classic()
	{
		this.GV.VehUp1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehUp1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// The hatchback path is again the only one that changes the lane's collider through
	/// SpeedControll.
	/// </summary>
	private void CreateUp1Hatchback()
	{
		this.GV.VehUp1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehUp1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehUp1.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	private void CreateUp1Suv()
	{
		this.GV.VehUp1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehUp1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateUp1Van()
	{
		this.GV.VehUp1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehUp1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateUp1Wagon()
	{
		this.GV.VehUp1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehUp1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehUp1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Lane Down1 follows the same pattern and keeps the Up lanes' angles: yaw 180 for normal cars
	/// and -90 on X for the other models.
	/// </summary>
	public void ChooseDown1a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseDown1Obj();
	}
	/// <summary>
	/// Increments SpawnedDown1 and activates Down1OK as GV.VehDown1 before choosing the graphic.
	/// </summary>
	public void ChooseDown1b()
	{
		this.GV.SpawnedDown1++;
		this.VehDown1p = this.Down1OK;
		this.GV.VehDown1 = this.Down1OK;
		this.GV.VehDown1.SetActive(true);
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalDown1();
			return;
		}
		this.CreateOtherDown1();
	}
	private void CreateOtherDown1()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateDown1Classic();
			break;
		case 1:
			this.CreateDown1Hatchback();
			break;
		case 2:
			this.CreateDown1Suv();
			break;
		case 3:
			this.CreateDown1Van();
			break;
		case 4:
			this.CreateDown1Wagon();
			break;
		}
	}
	/// <summary>
	/// Same normal-car build as the Up lanes, attached to GV.VehDown1.
	/// </summary>
	private void CreateNormalDown1()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehDown1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	private void CreateDown1Classic()
	{
		this.GV.VehDown1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehDown1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Down1 hatchbacks also resize the collider of GV.VehDown1.
	/// </summary>
	private void CreateDown1Hatchback()
	{
		this.GV.VehDown1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehDown1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehDown1.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	private void CreateDown1Suv()
	{
		this.GV.VehDown1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehDown1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateDown1Van()
	{
		this.GV.VehDown1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehDown1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateDown1Wagon()
	{
		this.GV.VehDown1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehDown1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Down2 mirrors Down1 with its own object, GV field and spawn counter.
	/// </summary>
	public void ChooseDown2a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseDown2Obj();
	}
	public void ChooseDown2b()
	{
		this.GV.SpawnedDown2++;
		this.VehDown2p = this.Down2OK;
		this.GV.VehDown2 = this.Down2OK;
		this.GV.VehDown2.SetActive(true);
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalDown2();
			return;
		}
		this.CreateOtherDown2();
	}
	private void CreateOtherDown2()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateDown2Classic();
			break;
		case 1:
			this.CreateDown2Hatchback();
			break;
		case 2:
			this.CreateDown2Suv();
			break;
		case 3:
			this.CreateDown2Van();
			break;
		case 4:
			this.CreateDown2Wagon();
			break;
		}
	}
	/// <summary>
	/// Normal car for Down2: yaw 180, scale 0.234164 and one of the first 34 materials.
	/// </summary>
	private void CreateNormalDown2()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehDown2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	private void CreateDown2Classic()
	{
		this.GV.VehDown2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehDown2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Down2 hatchbacks also resize the collider of GV.VehDown2.
	/// </summary>
	private void CreateDown2Hatchback()
	{
		this.GV.VehDown2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehDown2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehDown2.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	private void CreateDown2Suv()
	{
		this.GV.VehDown2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehDown2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateDown2Van()
	{
		this.GV.VehDown2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehDown2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateDown2Wagon()
	{
		this.GV.VehDown2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehDown2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehDown2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Right1 hands off to WaitRandomSeconds like the other lanes; only the angles differ in its
	/// spawn methods.
	/// </summary>
	public void ChooseRight1a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseRight1Obj();
	}
	/// <summary>
	/// Increments SpawnedRight1 and activates Right1OK as GV.VehRight1 before the coin flip.
	/// </summary>
	public void ChooseRight1b()
	{
		this.GV.SpawnedRight1++;
		this.VehRight1p = this.Right1OK;
		this.GV.VehRight1 = this.Right1OK;
		this.GV.VehRight1.SetActive(true);
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalRight1();
			return;
		}
		this.CreateOtherRight1();
	}
	private void CreateOtherRight1()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateRight1Classic();
			break;
		case 1:
			this.CreateRight1Hatchback();
			break;
		case 2:
			this.CreateRight1Suv();
			break;
		case 3:
			this.CreateRight1Van();
			break;
		case 4:
			this.CreateRight1Wagon();
			break;
		}
	}
	/// <summary>
	/// Normal cars on the Right lanes are turned to yaw 270 instead of 180.
	/// </summary>
	private void CreateNormalRight1()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehRight1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, 270f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	/// <summary>
	/// The other Right models set localEulerAngles to -90, 90, 0 before parenting; with no parent
	/// yet this is the same as the world rotation, and the parent assignment keeps it.
	/// </summary>
	private void CreateRight1Classic()
	{
		this.GV.VehRight1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehRight1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// As on every lane, the hatchback also resizes the lane object's collider.
	/// </summary>
	private void CreateRight1Hatchback()
	{
		this.GV.VehRight1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehRight1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehRight1.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	private void CreateRight1Suv()
	{
		this.GV.VehRight1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehRight1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateRight1Van()
	{
		this.GV.VehRight1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehRight1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateRight1Wagon()
	{
		this.GV.VehRight1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehRight1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Right2 mirrors Right1 with its own object, GV field and spawn counter.
	/// </summary>
	public void ChooseRight2a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseRight2Obj();
	}
	public void ChooseRight2b()
	{
		this.GV.SpawnedRight2++;
		this.VehRight2p = this.Right2OK;
		this.GV.VehRight2 = this.Right2OK;
		this.GV.VehRight2.SetActive(true);
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalRight2();
			return;
		}
		this.CreateOtherRight2();
	}
	private void CreateOtherRight2()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateRight2Classic();
			break;
		case 1:
			this.CreateRight2Hatchback();
			break;
		case 2:
			this.CreateRight2Suv();
			break;
		case 3:
			this.CreateRight2Van();
			break;
		case 4:
			this.CreateRight2Wagon();
			break;
		}
	}
	/// <summary>
	/// Normal Right2 cars also use yaw 270.
	/// </summary>
	private void CreateNormalRight2()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehRight2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, 270f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	/// <summary>
	/// Right2 models other than normal use -90, 90, 0, the same as Right1.
	/// </summary>
	private void CreateRight2Classic()
	{
		this.GV.VehRight2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehRight2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateRight2Hatchback()
	{
		this.GV.VehRight2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehRight2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehRight2.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	private void CreateRight2Suv()
	{
		this.GV.VehRight2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehRight2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateRight2Van()
	{
		this.GV.VehRight2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehRight2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateRight2Wagon()
	{
		this.GV.VehRight2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehRight2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehRight2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Left1 defers to WaitRandomSeconds; its spawn angles match the Right lanes.
	/// </summary>
	public void ChooseLeft1a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseLeft1Obj();
	}
	/// <summary>
	/// Increments SpawnedLeft1 and activates Left1OK as GV.VehLeft1 before choosing the graphic.
	/// </summary>
	public void ChooseLeft1b()
	{
		this.GV.SpawnedLeft1++;
		this.VehLeft1p = this.Left1OK;
		this.GV.VehLeft1 = this.Left1OK;
		this.GV.VehLeft1.SetActive(true);
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalLeft1();
			return;
		}
		this.CreateOtherLeft1();
	}
	private void CreateOtherLeft1()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateLeft1Classic();
			break;
		case 1:
			this.CreateLeft1Hatchback();
			break;
		case 2:
			this.CreateLeft1Suv();
			break;
		case 3:
			this.CreateLeft1Van();
			break;
		case 4:
			this.CreateLeft1Wagon();
			break;
		}
	}
	/// <summary>
	/// Yaw -90 is the same heading as the Right lanes' 270.
	/// </summary>
	private void CreateNormalLeft1()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft1.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, -90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	/// <summary>
	/// Left1 models other than normal use -90, 90, 0, the same as the Right lanes.
	/// </summary>
	private void CreateLeft1Classic()
	{
		this.GV.VehLeft1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateLeft1Hatchback()
	{
		this.GV.VehLeft1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehLeft1.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	private void CreateLeft1Suv()
	{
		this.GV.VehLeft1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateLeft1Van()
	{
		this.GV.VehLeft1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateLeft1Wagon()
	{
		this.GV.VehLeft1.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft1.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft1.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Left2 is the one lane whose angles are the reverse of Left1.
	/// </summary>
	public void ChooseLeft2a()
	{
		if (this.tsunamiOnTheWay)
		{
			return;
		}
		WaitRandomSeconds.instance.ChooseLeft2Obj();
	}
	/// <summary>
	/// Increments SpawnedLeft2 and activates Left2OK as GV.VehLeft2 before choosing the graphic.
	/// </summary>
	public void ChooseLeft2b()
	{
		this.GV.SpawnedLeft2++;
		this.VehLeft2p = this.Left2OK;
		this.GV.VehLeft2 = this.Left2OK;
		this.GV.VehLeft2.SetActive(true);
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			this.CreateNormalLeft2();
			return;
		}
		this.CreateOtherLeft2();
	}
	private void CreateOtherLeft2()
	{
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			this.CreateLeft2Classic();
			break;
		case 1:
			this.CreateLeft2Hatchback();
			break;
		case 2:
			this.CreateLeft2Suv();
			break;
		case 3:
			this.CreateLeft2Van();
			break;
		case 4:
			this.CreateLeft2Wagon();
			break;
		}
	}
	/// <summary>
	/// Normal Left2 cars use yaw 90, opposite to the -90 of Left1.
	/// </summary>
	private void CreateNormalLeft2()
	{
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehNormal);
		this.ActualCarGraphic.transform.localScale = new Vector3(0.234164f, 0.234164f, 0.234164f);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft2.transform.position;
		this.ActualCarGraphic.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.ActualCarGraphic = this.ActualCarGraphic.transform.GetChild(0).gameObject;
		this.ActualCarGraphic.renderer.sharedMaterial = this.normalCarMats[UnityEngine.Random.Range(0, 34)];
	}
	/// <summary>
	/// Left2 models other than normal use -90, -90, 0, turned 180 degrees about Y from Left1's -90,
	/// 90, 0.
	/// </summary>
	private void CreateLeft2Classic()
	{
		this.GV.VehLeft2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehClassic);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, -90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Left2 hatchbacks also resize the collider of GV.VehLeft2.
	/// </summary>
	private void CreateLeft2Hatchback()
	{
		this.GV.VehLeft2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehHatchback);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, -90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
		this.GV.VehLeft2.GetComponent<SpeedControll>().ChangeColliderSizeIfHatchback();
	}
	private void CreateLeft2Suv()
	{
		this.GV.VehLeft2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehSuv);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, -90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateLeft2Van()
	{
		this.GV.VehLeft2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehVan);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, -90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	private void CreateLeft2Wagon()
	{
		this.GV.VehLeft2.transform.localScale = new Vector3(1.955f, 1.955f, 4.715f);
		this.ActualCarGraphic = (GameObject)UnityEngine.Object.Instantiate(this.VehWagon);
		this.ActualCarGraphic.transform.position = this.GV.VehLeft2.transform.position;
		this.ActualCarGraphic.transform.localEulerAngles = new Vector3(-90f, -90f, 0f);
		this.ActualCarGraphic.transform.parent = this.GV.VehLeft2.transform;
		this.ActualCarGraphic.transform.localPosition = new Vector3(0f, -0.3f, 0f);
	}
	/// <summary>
	/// Starts game over: it stops the fire truck, shows an interstitial, marks play as not started,
	/// hides pause and asks WaitRandomSeconds for the delayed game-over step; the game-over UI is
	/// shown only by GameOver2.
	/// </summary>
	public void GameOver1()
	{
		GameObject.Find("CreateFireTruck").GetComponent<CreateFireTruck>().StopFireTruck();
		GameObject.Find("ADSManager").GetComponent<AdsMenager>().CBShowInterstitial();
		WaitRandomSeconds.instance.SetGamePlayeStarted("false");
		this.BPause.SetActive(false);
		WaitRandomSeconds.instance.DelayGameOverF();
		AudioListenerControll.instance.SetGatheredPoints();
	}
	/// <summary>
	/// Shows the game-over screen, a full-screen ad, the collider and the share-score button, which
	/// BackToMainMenu2 later hides again.
	/// </summary>
	public void GameOver2()
	{
		this.GAMEOVER.SetActiveRecursively(true);
		GameObject.Find("ADSManager").GetComponent<AdsMenager>().RMShowFullScreenAd();
		this.GameObjectCollider.SetActiveRecursively(true);
		this.ShareScore.SetActiveRecursively(true);
	}
	/// <summary>
	/// Returns to the menu without stopping the fire truck, unlike BackToMainMenu.
	/// </summary>
	public void clicktorestart()
	{
		this.BackToMainMenu2();
	}
	private void OnGUI()
	{
		// Draws WhiteTexture over the whole screen tinted by colorLerp and then restores GUI.color
		// so later GUI drawing is not tinted; the return keeps it to one overlay per pass while
		// fadeIn is set.
		if (this.fadeIn)
		{
			Color color = GUI.color;
			GUI.color = this.colorLerp;
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.WhiteTexture);
			GUI.color = color;
			return;
		}
		// The same overlay is used for a fade-out, drawn only when no fade-in is running.
		if (this.fadeOut)
		{
			Color color2 = GUI.color;
			GUI.color = this.colorLerp;
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.WhiteTexture);
			GUI.color = color2;
		}
	}
	private void Update()
	{
		// Key 2 sets time to triple speed and key 1 sets it back; this also speeds up the fade,
		// because it is driven by Time.deltaTime.
		if (Input.GetKeyDown("2"))
		{
			Time.timeScale = 3f;
		}
		else if (Input.GetKeyDown("1"))
		{
			Time.timeScale = 1f;
		}
		// Fade-in goes from black to clear: with time 1 and 0.5 seconds gone, t is 0.5 and the
		// overlay is half-transparent black; Color.Lerp clamps t at 1, so overshooting the last
		// frame is harmless.
		if (this.fadeIn)
		{
			this.currentTime += Time.deltaTime;
			this.colorLerp = Color.Lerp(this.color, Color.clear, this.currentTime / this.time);
			// The flag drops on the first frame past the duration, and after that OnGUI stops
			// drawing the overlay.
			if (this.currentTime > this.time)
			{
				this.fadeIn = false;
			}
		}
		else if (this.fadeOut)
		{
			// Fade-out uses the reverse lerp, clear to black, with the same timer and duration.
			this.currentTime += Time.deltaTime;
			this.colorLerp = Color.Lerp(Color.clear, this.color, this.currentTime / this.time);
			if (this.currentTime > this.time)
			{
				this.fadeOut = false;
			}
		}
		// The spin is a fixed step per frame, not scaled by deltaTime, so its speed follows the
		// frame rate and ignores timeScale.
		if (this.currentGameState == GameStats.RotateMenu)
		{
			this.center.transform.Rotate(this.rotateV3);
		}
	}
	/// <summary>
	/// Two states only: RotateMenu spins the menu and None is used during play.
	/// </summary>
	private enum GameStats
	{
		None,
		RotateMenu
	}
}
