/*
 * Runs the main menu and the in-game pause flow. Each left click is raycast from this camera, and
 * a hit on an object tagged Button is routed by that object's name to a handler. The handlers
 * switch weather effects, slide the shop and settings panels in and out, and pause or resume play
 * through Time.timeScale. Sound and tutorial state are saved in PlayerPrefs. Starting play either
 * steps through two tutorial screens or, once the tutorial has been finished, fades the screen to
 * black in OnGUI and then asks SpawnManager to start the game.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour 
{
	
	/// <summary>
	/// Length of the fade in seconds: with 1, the overlay reaches full color after one second of
	/// scaled time.
	/// </summary>
	float time=1f;
	Color color= Color.black;
	Color colorLerp;
	/// <summary>
	/// While true, OnGUI draws the overlay, Update advances it, and clicks on buttons are ignored.
	/// </summary>
	bool fadeOut;
	
	GlobalVariables GV;
	public GameObject mainButtons;
	
	public Texture WhiteTexture;
	
	/// <summary>
	/// True while Update is stepping through the tutorial screens instr1 and instr2 on each click.
	/// </summary>
	bool help;
	public GameObject instr1;
	public GameObject instr2;
	
	
	Camera maincamera;
	RaycastHit hit;
	Ray ray;
	
	/// <summary>
	/// Set in OnEnable; Update only raycasts clicks while it is true.
	/// </summary>
	bool listenToClick;
	
	public GameObject rain;
	public GameObject snow;
	
	public GameObject Bsun;
	public GameObject Brain;
	public GameObject Bsnow;
	
	public GameObject Bpause;
	
	public int TsunamisAmount;
	public int MeteorsAmount;
	public int AmountCars;
	public int AmountTrams;
	
	public GameObject BSoundOff;
	public GameObject BSoundOn;
	
	public GameObject center;
	public GameObject PauseScriptGo;
	public GameObject PauseButtons;
	public GameObject ZoomSwipeControllGO;
	
	// Use this for initialization
	void OnEnable () 
	{
		GetComponent<AudioListenerControll>().SetToYellow(Bsun);
		listenToClick=true;
		
	}
	

	
	void Start()
	{
		// The Camera on this object is cached here for the click raycasts in Update.
		maincamera=camera;
		
		GV=GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
		// The quit alert's Yes ends the game; No, and the shop alerts' Close, only close the alert.
		EtceteraAndroidManager.alertButtonClickedEvent += button => { if(button=="Yes") Application.Quit(); };
		
		
		
		
		
		// GetInt returns 0 for a key that was never saved, so sound stays on until TurnSoundOff
		// has stored 1.
		if(PlayerPrefs.GetInt("TrSoundOff")!=0)
		{
		TurnSoundOff();
		}

		
	}
	
	
	//button methods
	
	void ClickOnButton( GameObject button)
	{
		// Buttons are told apart only by GameObject name, so a renamed scene object no longer
		// reaches its branch, and a name with no branch does nothing.
		if(button.name=="ConnectFB")
		{
			GetComponent<AudioListenerControll>().FBConnect2();
		}
		else if(button.name=="ShareScore")
		{
			GetComponent<AudioListenerControll>().FBShareSCore();
		}
		else if(button.name=="BRain")
		{
			// The weather buttons keep at most one of rain and snow active and highlight the
			// chosen button.
			rain.SetActiveRecursively(true);
			snow.SetActiveRecursively(false);
			
			GetComponent<AudioListenerControll>().SetToYellow(Brain);
		}else if(button.name=="BSnow")
		{
			rain.SetActiveRecursively(false);
			snow.SetActiveRecursively(true);
			
			GetComponent<AudioListenerControll>().SetToYellow(Bsnow);
		}else if(button.name=="BSun")
		{
			rain.SetActiveRecursively(false);
			snow.SetActiveRecursively(false);
			
			GetComponent<AudioListenerControll>().SetToYellow(Bsun);
		}else if(button.name=="BPlay")
		{
			// The tutorial shows until it has been finished once; finishing it sets isFirstStart to 1.
			StartGame();
		}else if(button.name=="MeteorButton"){
			WaitRandomSeconds.instance.ClickMeteorButton();
		}else if(button.name=="TsunamiButton"){
			WaitRandomSeconds.instance.ClickTsunamiButton();
		}else if(button.name=="BuyMeteor"){
			AudioListenerControll.instance.BuyMeteor();
		}else if(button.name=="BuyTsunami"){
			AudioListenerControll.instance.BuyTsunami();
		}else if(button.name=="BShop")
		{
			ShopButton();
		}else if(button.name=="BShopback")
		{
			ShopBackButton();
		}
		else if(button.name=="BSettings")
		{
			SettingsButton();
		}else if(button.name=="Bback")
		{
			SettingsBackButton();
		}else if(button.name=="BPause")
		{
			Pause();
		}else if(button.name=="BResume")
		{
			Resume();
		}else if(button.name=="BMainMenu")
		{
			ToMain();
		}else if(button.name=="BSoundOn")
		{
			// BSoundOn is the button that shows while sound is on, so clicking it turns sound off,
			// and BSoundOff does the reverse.
			TurnSoundOff();
		}else if(button.name=="BSoundOff")
		{
			TurnSoundOn();
		}else if(button.name=="BFace")
		{
			OpenFB();
		}else if(button.name=="BFeedback")
		{
			Feedback();
		}else if(button.name=="BScore")
		{
			LeaderBoard();
		}else if(button.name=="BQuit")
		{
			
			Debug.Log("alert");
			// The answer comes back through alertButtonClickedEvent, which Start subscribes to.
			EtceteraAndroid.showAlert("Quit","Are you sure you want to quit?","Yes","No");
		}
		else if(button.name=="BHSback")
		{
			GameObject.Find("GameCenter").GetComponent<GameCenter>().CloseLeaderboards();
		}
		
		
	}
	
	
	
	
	
	void LeaderBoard()
	{
		GameObject.Find("GameCenter").GetComponent<GameCenter>().ShowLeaderBoard();
		
	}
	void Feedback()
	{
		GameObject.Find("EmailComposer").GetComponent<EmailComposer>().ShowEmailComposer();
	}
	
	
	void OpenFB()
	{
		// The bonus is granted once because the 500FBPoints flag blocks later grants:
		// GatheredPoints of 1200 becomes 1700 the first time only, while the page opens on every
		// click.
		if(PlayerPrefs.GetInt("500FBPoints")==0)
		{
			int former = PlayerPrefs.GetInt("GatheredPoints");
			PlayerPrefs.SetInt("GatheredPoints",former+500);
			PlayerPrefs.SetInt("500FBPoints",1);
			// Shows the stored total, which already holds the 500.
			AudioListenerControll.instance.SetScoreFont(PlayerPrefs.GetInt("GatheredPoints"));
		}
		Debug.Log("after add 500");
		Application.OpenURL("fb://page/123456789012345");
	}
	
	
	
	
	
	void TurnSoundOff()
	{
		// Only one of the two sound buttons is active at a time, and the 1 stored here makes Start
		// mute sound again on the next launch.
		BSoundOff.SetActive(true);
		
		AudioListenerControll.instance.TurnListenerOff();
		BSoundOn.SetActive(false);
		PlayerPrefs.SetInt("TrSoundOff",1);
	}
	void TurnSoundOn()
	{
		AudioListenerControll.instance.TurnListenerOn();
		PlayerPrefs.SetInt("TrSoundOff",0);
		BSoundOff.SetActive(false);
		BSoundOn.SetActive(true);
	}
	
	void ToMain()
	{
		Debug.Log("to main");
		// Normal time is restored because this is reached from the pause menu, where timeScale is
		// 0.
		Time.timeScale=1;
		center.transform.eulerAngles=Vector3.zero;
		
		PauseScriptGo.GetComponent<PauseAllSounds>().UnpauseBkg();
		
		WaitRandomSeconds.instance.ReStartSemaphors();
		
		PauseButtons.SetActiveRecursively(false);
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().BackToMainMenu();
	}
	
	
	void Pause()
	{	
		
		GameObject.Find("ADSManager").GetComponent<AdsMenager>().RMShowFullScreenAd();
		PauseScriptGo.GetComponent<PauseAllSounds>().PauseAll();
		WaitRandomSeconds.instance.SetGamePlayeStarted("false");
		
		PauseButtons.SetActiveRecursively(true);
		
		ZoomSwipeControllGO.SetActiveRecursively(false);
		
		Bpause.SetActiveRecursively(false);
		
		// Time stops last, after the calls above have run; Update still runs at timeScale 0, so
		// the pause buttons still respond to clicks.
		Time.timeScale=0;
	}
	
	void Resume()
	{
		// Time restarts first, then each step of Pause is undone.
		Time.timeScale=1;
		WaitRandomSeconds.instance.SetGamePlayeStarted("true");
		
		PauseScriptGo.GetComponent<PauseAllSounds>().UnPauseAll();
		ZoomSwipeControllGO.SetActiveRecursively(true);
		
		Bpause.SetActiveRecursively(true);
		
		PauseButtons.SetActiveRecursively(false);
	}
	
	void SettingsButton()
	{
		mainButtons.SetActiveRecursively(false);
		// The panels slide into view at local x 0 and are parked at a negative x rather than
		// deactivated, which keeps them findable, since GameObject.Find only returns active
		// objects.
		GameObject.Find("SettingsButtons").transform.localPosition=Vector3.zero;
		
	}
	void SettingsBackButton()
	{
		mainButtons.SetActiveRecursively(true);
		GameObject.Find("SettingsButtons").transform.localPosition= new Vector3(-100,0,0);
	}
	
	void ShopButton()
	{
		mainButtons.SetActiveRecursively(false);
		GameObject.Find("Shop").transform.localPosition=Vector3.zero;
		// The shop's shown meteor, point and tsunami values are refreshed each time it opens.
		AudioListenerControll.instance.SetShopMeteorValue();
		AudioListenerControll.instance.SetShopPointsValue();
		AudioListenerControll.instance.SetShopTsunamisValue();
	}
	void ShopBackButton()
	{
		mainButtons.SetActiveRecursively(true);
		GameObject.Find("Shop").transform.localPosition= new Vector3(-150,0,0);
		
		GameObject.Find("ADSManager").GetComponent<AdsMenager>().RMShowFullScreenAd();
	}
	
	/// <summary>
	/// Hides the main buttons, then either starts the fade when isFirstStart is 1 or shows the
	/// first tutorial screen. Update calls it again after the last tutorial screen, and it then
	/// takes the fade branch.
	/// </summary>
	public void StartGame()
	{
		mainButtons.SetActiveRecursively(false);
		if(PlayerPrefs.GetInt("isFirstStart")==1)
		{
			fadeOut=true;
			currentTime=0;
			// Resetting the time and the color restarts the fade from transparent even if it has
			// run before.
			colorLerp= Color.clear;
		}
		else
		{
			instr1.SetActiveRecursively(true);
			help=true;
		}
	}
	
	void OnGUI()
	{
		
		if(fadeOut)
		{
			
			// GUI.color tints all later GUI drawing, so it is saved before the overlay and
			// restored after it.
			Color cBack=GUI.color;
			
			GUI.color= colorLerp;
			   
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),WhiteTexture);
			GUI.color=cBack;
		}
		
		
		
	}
	
	float currentTime;
	
	
	// Update is called once per frame
	void Update () {
		
		// The else keeps a single click from advancing both tutorial screens in the same frame.
		if(help&&instr1.activeSelf&&Input.GetMouseButtonDown(0))
		{
			instr1.SetActiveRecursively(false);
			instr2.SetActiveRecursively(true);
		}else
		if(help&&instr2.activeSelf&&Input.GetMouseButtonDown(0))
		{
			instr2.SetActiveRecursively(false);
			PlayerPrefs.SetInt("isFirstStart",1);
			help=false;
			StartGame();
		}
		
		
		if(fadeOut)
		{
		currentTime+=Time.deltaTime;
		// Example: with time 1 and currentTime 0.25, the overlay is black at quarter alpha.
		// Time.deltaTime is scaled, so the fade only moves while timeScale is above 0.
		colorLerp=Color.Lerp(Color.clear, color, currentTime/time);
			//if the time has reached the end, lets stop lerping
			if(currentTime>time)
			{
				// Past the fade length, OnGUI stops drawing the overlay, the game starts and the
				// pause button appears.
				fadeOut=false;
				GameObject.Find("SpawnManager").GetComponent<SpawnManager>().StartsGame();
				Bpause.SetActiveRecursively(true);
			}
		}
		
		// Clicks go through a physics raycast, so a button needs a collider and the Button tag to
		// respond.
		if(listenToClick&&!fadeOut&&Input.GetMouseButtonDown (0) )
		{
			
			ray= maincamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.gameObject.tag=="Button")
				{
					ClickOnButton(hit.collider.gameObject);
					
					
				}
					
			}
		}
	}
}
