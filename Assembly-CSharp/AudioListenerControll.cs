/*
 * Runs a shop and score screen. Start looks up scene objects by name and loads the bought tsunami
 * and meteor counts from PlayerPrefs into both MenuCamera and GlobalVariables. Each purchase
 * spends 500 of the stored GatheredPoints and raises a stored count. It then starts an iTween
 * coroutine that redraws the points and count displays only after its tweens end. Each number is
 * drawn twice: as per-digit CustomFont materials, with the ones digit at index 0, and as TextMesh
 * text. PlayerPrefs is the shared source of truth, and the GV and MenuCamera copies are rewritten
 * from it whenever a count changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AudioListenerControll : MonoBehaviour {

	public bool SoundsOn = true;	
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run; other scripts
	/// reading it earlier get null.
	/// </summary>
	public static AudioListenerControll instance;
	TextMesh pointsValue;
	TextMesh tsunamisValue;
	TextMesh meteorValue;
	
	GlobalVariables GV;
	/// <summary>
	/// Six digit slots filled from objects Digit0..Digit5; index 0 is the rightmost (ones) digit,
	/// matching how SetScoreFont walks the string backwards.
	/// </summary>
	CustomFont[] ScoreDigits = new CustomFont[6];
	/// <summary>
	/// Four slots for Tsunami0..Tsunami3; Start hides slots 1 to 3 so only the ones digit shows
	/// until SetTsunamiFont reveals more.
	/// </summary>
	CustomFont[] TsunamiDigits = new CustomFont[4];
	CustomFont[] MeteorDigits = new CustomFont[4];
	/// <summary>
	/// Filled from IncreasePoints0..3 in left-to-right order, unlike the other digit arrays,
	/// because UpdateIncreaseAnim maps character 0 to slot 0.
	/// </summary>
	CustomFont[] AnimDigits = new CustomFont[4];
	
	
	/// <summary>
	/// Main Camera object whose AudioSource is stopped and played by TurnListenerOff and
	/// TurnListenerOn.
	/// </summary>
	GameObject MC;
	
	GameObject TsunamiAnim;
	GameObject MeteorAnim;
	GameObject PointsDAnim;
	GameObject PointsIAnim;
	
	/// <summary>
	/// Polls every 2 seconds until the user is signed in and a ConnectFB object is still active,
	/// then hides it and ends. The second Find after the check is needed because SetActive(false)
	/// is called on a fresh lookup. If the user never signs in, the loop runs for the life of this
	/// component.
	/// </summary>
	IEnumerator HideButtonIfAlreadyLoggedIn() {
		while (true){
			yield return new WaitForSeconds(2);	
			if(Facebook.signedIn && GameObject.Find("ConnectFB") != null) {
				GameObject.Find("ConnectFB").SetActive(false);
				yield break;
			}
		}
	}
	
	/// <summary>
	/// Starts the coroutine by string name, so each call adds another polling loop alongside the
	/// one started in Start.
	/// </summary>
	public void StartHideFBConnect() {
		StartCoroutine("HideButtonIfAlreadyLoggedIn");	
	}
	
	// Use this for initialization
	void Start () {
		
		// The GlobalVariables object must exist in the scene; GV is used by purchases, score
		// posting and point gathering.
		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
		
		StartCoroutine("HideButtonIfAlreadyLoggedIn");
        // LikeUs is only activated when the stored 500FBPoints flag equals 1; GetInt returns 0 for
        // a missing key, so the object is left as it is by default.
        if (PlayerPrefs.GetInt("500FBPoints") == 1){
            if (GameObject.Find("LikeUs") != null)
            {
                GameObject.Find("LikeUs").SetActive(true);
            }
        }
		
		
		// One pass fills all six score slots and, while i < 4, the tsunami and meteor slots. Every
		// named object must exist, or GetComponent on a null Find result throws and the rest of
		// Start is skipped.
		for(int i = 0; i < 6; i++) {
			
			ScoreDigits[i] = GameObject.Find("Digit" + i).GetComponent(typeof(CustomFont)) as CustomFont;
			
			if(i < 4) {
			TsunamiDigits[i] = GameObject.Find("Tsunami" + i).GetComponent(typeof(CustomFont)) as CustomFont;
			MeteorDigits[i] = GameObject.Find("Meteor" + i).GetComponent(typeof(CustomFont)) as CustomFont;
			
				if(i != 0) {
					TsunamiDigits[i].gameObject.SetActive(false);
					MeteorDigits[i].gameObject.SetActive(false);
				}
			}
		}
		
		AnimDigits[0] = GameObject.Find("IncreasePoints0").GetComponent(typeof(CustomFont)) as CustomFont;
		AnimDigits[1] = GameObject.Find("IncreasePoints1").GetComponent(typeof(CustomFont)) as CustomFont;
		AnimDigits[2] = GameObject.Find("IncreasePoints2").GetComponent(typeof(CustomFont)) as CustomFont;
		AnimDigits[3] = GameObject.Find("IncreasePoints3").GetComponent(typeof(CustomFont)) as CustomFont;
		TsunamiAnim = GameObject.Find("IncreaseT");
		MeteorAnim = GameObject.Find("IncreaseM");
		PointsDAnim = GameObject.Find("DecreaseP");
		PointsIAnim = GameObject.Find("IncreaseP");
		
		// Stores this same component as the static instance.
		instance = (AudioListenerControll) gameObject.GetComponent(typeof(AudioListenerControll));
		tsunamisValue = (TextMesh) GameObject.Find("TsunamiCounterTXT").GetComponent(typeof (TextMesh));
		meteorValue = (TextMesh) GameObject.Find("MeteorCounterTXT").GetComponent(typeof (TextMesh));
		pointsValue = (TextMesh) GameObject.Find("PointsTXT").GetComponent(typeof (TextMesh));
		
		MC = GameObject.Find("Main Camera");
		
		// Copies the stored counts into MenuCamera and GV so both start in step with PlayerPrefs;
		// BuyTsunami and BuyMeteor repeat this after each purchase.
		GameObject.Find("MenuCamera").GetComponent<MenuCamera>().TsunamisAmount = PlayerPrefs.GetInt("TsunamisBought");
		GV.TsunamiAmount = PlayerPrefs.GetInt("TsunamisBought");
		GameObject.Find("MenuCamera").GetComponent<MenuCamera>().MeteorsAmount = PlayerPrefs.GetInt("MeteorBought");
		GV.MeteorsAmount = PlayerPrefs.GetInt("MeteorBought");
		
		StartCoroutine(IsConnectionToServerOk(new string[]{"points"}));
		
	}
	
	/// <summary>
	/// Resets the three weather buttons to white before tinting go yellow. If go is one of those
	/// three, it still ends yellow because its tint is applied last.
	/// </summary>
	public void SetToYellow(GameObject go){
		GameObject.Find("BSun").renderer.material.color = Color.white;
		GameObject.Find("BSnow").renderer.material.color = Color.white;
		GameObject.Find("BRain").renderer.material.color = Color.white;
		go.renderer.material.color = Color.yellow;
	}
	
	public void FBShareSCore() {
		// Posts the sum of GV.AmountCars and GV.AmountTrams, the same total that SetGatheredPoints
		// adds to the stored points.
		Facebook.PostScore(GV.AmountCars + GV.AmountTrams, completionHandler);
	}
	
	/// <summary>
	/// Overload matching the boolean callback of PostScore; it only logs the result.
	/// </summary>
	private void completionHandler(bool result) {
		Debug.Log("posting score result: " + result);
	}
	
	/// <summary>
	/// Overload for callbacks that pass an error string and a result object: a non-null error is
	/// logged as an error, otherwise the result is logged through ResultLogger.
	/// </summary>
	private void completionHandler(string error, object result) {
		if(error != null) {
			Debug.LogError(error);
		} else {ResultLogger.logObject(result);}
	}
	
	
	
	/// <summary>
	/// Starts sign-in and, in parallel, a coroutine that asks for publish permission 5 seconds
	/// later, without waiting for sign-in to report completion.
	/// </summary>
	public void FBConnect2() {
		Debug.Log("FBConnect");
		Facebook.SignIn();
		
		StartCoroutine("ChangePermissions");
	}
	
	IEnumerator ChangePermissions() {
		yield return new WaitForSeconds(5);
		Facebook.AskPermissions(new string[]{Facebook.Publish}, completionHandler);
		
		yield return new WaitForSeconds(5);
		
	}
	
	IEnumerator IsConnectionToServerOk(string[] IDs) {
		var png = new Ping("203.0.113.10");
		
		yield return new WaitForSeconds(5);
		
	}
	
	
	/// <summary>
	/// Writes the first four characters of amount into the four animation digits, left to right.
	/// For example, 1250 gives 1, 2, 5, 0 in slots 0 to 3.
	/// </summary>
	public void UpdateIncreaseAnim(int amount) {
		
		string result = amount.ToString();
		
		AnimDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		AnimDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
		AnimDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
		AnimDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
		
	}
	
	// Update is called once per frame
	void Update () {
		// Keys 1 and 2 replay the tsunami purchase animation and the points gain animation without
		// changing any stored value.
		if(Input.GetKeyDown("1")) {
			StartCoroutine("DecreasePointsIncreaseTsunamisAnimation");
		} else if(Input.GetKeyDown("2")) {
			StartCoroutine("IncreasePointsCor");
		}
	}
	
	public void TurnListenerOff() {
		MC.audio.Stop();
	}
	
	/// <summary>
	/// Places the tsunami and points-decrease badges and grows them over 0.5 s. It then moves the
	/// tsunami badge down and the points badge up while shrinking both over 1 s. The 1.1 s wait
	/// outlasts those tweens, so the labels are redrawn only after the badges vanish. Positions are
	/// then reset for the next run.
	/// </summary>
	IEnumerator DecreasePointsIncreaseTsunamisAnimation() {
		
		TsunamiAnim.transform.localPosition = new Vector3(-27.43251f,4.724375f,5.623469f);
		PointsDAnim.transform.localPosition = new Vector3(25.7075f, 16.80153f, 6.027911f);
		
		iTween.ScaleTo(TsunamiAnim, Vector3.one, 0.5f);
		iTween.ScaleTo(PointsDAnim, Vector3.one, 0.5f);
		
		yield return new WaitForSeconds(0.5f);
	
		iTween.MoveTo2(TsunamiAnim, new Vector3(-27.43251f,-2.884681f,5.623469f), 1);
		iTween.MoveTo2(PointsDAnim, new Vector3(25.7075f, 26.14399f, 6.027911f), 1);
		
		iTween.ScaleTo(TsunamiAnim, Vector3.zero, 1);
		iTween.ScaleTo(PointsDAnim, Vector3.zero, 1);
		
		yield return new WaitForSeconds(1.1f);
		
		SetShopPointsValue();
		SetShopTsunamisValue();
		
		TsunamiAnim.transform.localPosition = new Vector3(-27.43251f,4.724375f,5.623469f);
		PointsDAnim.transform.localPosition = new Vector3(25.7075f, 16.80153f, 6.027911f);
		
	}
	
	/// <summary>
	/// Same sequence as the tsunami animation, using the meteor badge and redrawing the meteor
	/// count instead.
	/// </summary>
	IEnumerator DecreasePointsIncreaseMeteorsAnimation() {
		
		MeteorAnim.transform.localPosition = new Vector3(-7.378738f,4.724375f,5.623469f);
		PointsDAnim.transform.localPosition = new Vector3(25.7075f, 16.80153f, 6.027911f);
		
		iTween.ScaleTo(MeteorAnim, Vector3.one, 0.5f);
		iTween.ScaleTo(PointsDAnim, Vector3.one, 0.5f);
		
		yield return new WaitForSeconds(0.5f);
	
		iTween.MoveTo2(MeteorAnim, new Vector3(-7.378738f,-2.884681f,5.623469f), 1);
		iTween.MoveTo2(PointsDAnim, new Vector3(25.7075f, 26.14399f, 6.027911f), 1);
		
		iTween.ScaleTo(MeteorAnim, Vector3.zero, 1);
		iTween.ScaleTo(PointsDAnim, Vector3.zero, 1);
		
		yield return new WaitForSeconds(1.1f);
		
		SetShopPointsValue();
		SetShopMeteorValue();
		
		MeteorAnim.transform.localPosition = new Vector3(-7.378738f,4.724375f,5.623469f);
		PointsDAnim.transform.localPosition = new Vector3(25.7075f, 16.80153f, 6.027911f);
		
	}
	
	public void IncreasePointsAnimation() {
		StartCoroutine("IncreasePointsCor");
	}
	
	/// <summary>
	/// Single-badge version for gained points: grow for 0.5 s, rise and shrink for 1 s, redraw the
	/// score after 1.1 s, then return to the start position.
	/// </summary>
	IEnumerator IncreasePointsCor() {
		
		PointsIAnim.transform.localPosition = new Vector3(25.7075f, 16.80153f, 6.027911f);
		
		
		iTween.ScaleTo(PointsIAnim, Vector3.one, 0.5f);
		
		yield return new WaitForSeconds(0.5f);
	
		
		iTween.MoveTo2(PointsIAnim, new Vector3(25.7075f, 26.14399f, 6.027911f), 1);
		
		
		iTween.ScaleTo(PointsIAnim, Vector3.zero, 1);
		
		
		yield return new WaitForSeconds(1.1f);
		
		SetShopPointsValue();
		
		PointsIAnim.transform.localPosition = new Vector3(25.7075f, 16.80153f, 6.027911f);
		
	}
	
	public void BuyTsunami () {
		// Requires at least 500 stored points. For example, 720 points and 2 tsunamis become 220
		// points and 3 tsunamis. PlayerPrefs is written at once, but the on-screen values change
		// only when the coroutine started at the end redraws them.
		if(PlayerPrefs.GetInt("GatheredPoints") >= 500) {
			// Spawns the Coin resource as purchase feedback and schedules it to be destroyed after
			// 1 second.
			GameObject go = (GameObject) Instantiate(Resources.Load("Coin"));
			Destroy(go, 1);
			int tsunami_amount = PlayerPrefs.GetInt("TsunamisBought");
			PlayerPrefs.SetInt("TsunamisBought", tsunami_amount + 1);
			GameObject.Find("MenuCamera").GetComponent<MenuCamera>().TsunamisAmount = PlayerPrefs.GetInt("TsunamisBought");
			GV.TsunamiAmount = PlayerPrefs.GetInt("TsunamisBought");
			
			int points = PlayerPrefs.GetInt("GatheredPoints");
			points -= 500;
			PlayerPrefs.SetInt("GatheredPoints", points);
			
			StartCoroutine("DecreasePointsIncreaseTsunamisAnimation");
		} else {
			// Shown when stored points are below 500; nothing is spent or changed.
			EtceteraAndroid.showAlert("Not enough Points","You need 500 Points to get the Tsunami. Earn points by playing.", "Close");
		}
	}
	
	public void BuyMeteor () {
		// Same flow as BuyTsunami, using the MeteorBought key and the meteor animation.
		if(PlayerPrefs.GetInt("GatheredPoints") >= 500) {
			GameObject go = (GameObject) Instantiate(Resources.Load("Coin"));
			Destroy(go, 1);
			int meteors_amount = PlayerPrefs.GetInt("MeteorBought");
			PlayerPrefs.SetInt("MeteorBought", meteors_amount + 1);
			GV.MeteorsAmount = PlayerPrefs.GetInt("MeteorBought");
			GameObject.Find("MenuCamera").GetComponent<MenuCamera>().MeteorsAmount = PlayerPrefs.GetInt("MeteorBought");
			
			int points = PlayerPrefs.GetInt("GatheredPoints");
			points -= 500;
			PlayerPrefs.SetInt("GatheredPoints", points);
			
			StartCoroutine("DecreasePointsIncreaseMeteorsAnimation");
		} else {
			EtceteraAndroid.showAlert("Not enough Points","You need 500 Points to get the Meteor. Earn points by playing.", "Close");
		}
	}
	
	/// <summary>
	/// Splits the count's decimal string and fills digits from the right. For example, 37 has
	/// length 2: slot 0 gets 7 (character 1), and slot 1 is shown and gets 3 (character 0). Counts
	/// of five or more digits are drawn as 9999. Slots are only ever switched on here, never
	/// hidden.
	/// </summary>
	private void SetTsunamiFont(int points) {
		
		string result = points.ToString();
		
		if(result.Length == 1) {
			TsunamiDigits[0].SetFontMaterial(Convert.ToInt32(result));
		} else if (result.Length == 2) {
			TsunamiDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(1,1)));
			TsunamiDigits[1].gameObject.SetActive(true);
			TsunamiDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 3) {
			TsunamiDigits[1].gameObject.SetActive(true);
			TsunamiDigits[2].gameObject.SetActive(true);
			TsunamiDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			TsunamiDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			TsunamiDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 4) {
			TsunamiDigits[1].gameObject.SetActive(true);
			TsunamiDigits[2].gameObject.SetActive(true);
			TsunamiDigits[3].gameObject.SetActive(true);
			TsunamiDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
			TsunamiDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			TsunamiDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			TsunamiDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else {
			result = "9999";
			TsunamiDigits[1].gameObject.SetActive(true);
			TsunamiDigits[2].gameObject.SetActive(true);
			TsunamiDigits[3].gameObject.SetActive(true);
			TsunamiDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
			TsunamiDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			TsunamiDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			TsunamiDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		}
		
	}
	
	/// <summary>
	/// Mirror of SetTsunamiFont for the meteor digit slots, with the same right-to-left fill and
	/// the same 9999 cap above four digits.
	/// </summary>
	private void SetMeteorFont(int points) {
		
		string result = points.ToString();
		
		if(result.Length == 1) {
			MeteorDigits[0].SetFontMaterial(Convert.ToInt32(result));
		} else if (result.Length == 2) {
			MeteorDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(1,1)));
			MeteorDigits[1].gameObject.SetActive(true);
			MeteorDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 3) {
			MeteorDigits[1].gameObject.SetActive(true);
			MeteorDigits[2].gameObject.SetActive(true);
			MeteorDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			MeteorDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			MeteorDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 4) {
			MeteorDigits[1].gameObject.SetActive(true);
			MeteorDigits[2].gameObject.SetActive(true);
			MeteorDigits[3].gameObject.SetActive(true);
			MeteorDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
			MeteorDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			MeteorDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			MeteorDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else {
			result = "9999";
			MeteorDigits[1].gameObject.SetActive(true);
			MeteorDigits[2].gameObject.SetActive(true);
			MeteorDigits[3].gameObject.SetActive(true);
			MeteorDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
			MeteorDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			MeteorDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			MeteorDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		}
		
	}
	
	public void SetShopTsunamisValue () {
		// A stored negative count is rewritten to 0 in PlayerPrefs before it is drawn.
		if(PlayerPrefs.GetInt("TsunamisBought") < 0) {
			PlayerPrefs.SetInt("TsunamisBought", 0);	
		}
		
		SetTsunamiFont(PlayerPrefs.GetInt("TsunamisBought"));
		
		// The TextMesh shows the count followed by "x", for example "3x".
		tsunamisValue.text  = PlayerPrefs.GetInt("TsunamisBought").ToString() + "x";
	}
	
	public void SetShopMeteorValue () {
		if(PlayerPrefs.GetInt("MeteorBought") < 0) {
			PlayerPrefs.SetInt("MeteorBought", 0);	
		}
		
		SetMeteorFont(PlayerPrefs.GetInt("MeteorBought"));
		
		
		meteorValue.text  = PlayerPrefs.GetInt("MeteorBought").ToString() + "x";
	}
	
	/// <summary>
	/// All six slots are first set to 0, so unused high places show as leading zeros. Then digits
	/// are filled from the right. For example, 4071 sets slots 0 to 3 to 1, 7, 0, 4 and leaves
	/// slots 4 and 5 at 0. Values longer than six digits are drawn as 999999.
	/// </summary>
	public void SetScoreFont(int points) {
		
		string result = points.ToString();
		
		ScoreDigits[0].SetFontMaterial(0);
		ScoreDigits[1].SetFontMaterial(0);
		ScoreDigits[2].SetFontMaterial(0);
		ScoreDigits[3].SetFontMaterial(0);
		ScoreDigits[4].SetFontMaterial(0);
		ScoreDigits[5].SetFontMaterial(0);
		
		if(result.Length == 1) {
			ScoreDigits[0].SetFontMaterial(Convert.ToInt32(result));
		} else if (result.Length == 2) {
			ScoreDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(1,1)));
			ScoreDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 3) {
			ScoreDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			ScoreDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			ScoreDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 4) {
			ScoreDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(3,1)));
			ScoreDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			ScoreDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			ScoreDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 5) {
			ScoreDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(4, 1)));
			ScoreDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
			ScoreDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			ScoreDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			ScoreDigits[4].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else if(result.Length == 6) {
			ScoreDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(5,1)));
			ScoreDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(4, 1)));
			ScoreDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
			ScoreDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			ScoreDigits[4].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			ScoreDigits[5].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		} else {
			result = "999999";
			ScoreDigits[0].SetFontMaterial(Convert.ToInt32(result.Substring(5,1)));
			ScoreDigits[1].SetFontMaterial(Convert.ToInt32(result.Substring(4, 1)));
			ScoreDigits[2].SetFontMaterial(Convert.ToInt32(result.Substring(3, 1)));
			ScoreDigits[3].SetFontMaterial(Convert.ToInt32(result.Substring(2, 1)));
			ScoreDigits[4].SetFontMaterial(Convert.ToInt32(result.Substring(1, 1)));
			ScoreDigits[5].SetFontMaterial(Convert.ToInt32(result.Substring(0, 1)));
		}
		
	}
	public void SetShopPointsValue () {
		int points = PlayerPrefs.GetInt("GatheredPoints");
		SetScoreFont(points);
		
		// Left-pads the text with zeros to six characters, matching the six digit slots. For
		// example, 42 falls in the points < 100 branch and shows as "000042". Values of 100000 and
		// above are shown unpadded.
		if(points < 10) {
			pointsValue.text = "00000" + points.ToString();	
		} else if (points < 100) {
			pointsValue.text = "0000" + points.ToString();	
		} else if (points < 1000) {
			pointsValue.text = "000" + points.ToString();	
		} else if (points < 10000) {
			pointsValue.text = "00" + points.ToString();	
		} else if (points < 100000) {
			pointsValue.text = "0" + points.ToString();	
		} else {
			pointsValue.text = points.ToString();	
		}
		
		
	}
	
	/// <summary>
	/// Adds this round's cars plus trams to the stored total. For example, 120 stored plus 35 gives
	/// 155. The display is not redrawn here; SetShopPointsValue must be called for that.
	/// </summary>
	public void SetGatheredPoints() {
		int amount = 0;
		int existing_points = PlayerPrefs.GetInt("GatheredPoints");
		amount = GV.AmountCars + GV.AmountTrams;
		Debug.Log("SetGatheredPoints " + amount);
		PlayerPrefs.SetInt("GatheredPoints", existing_points + amount);
	}

	public void TurnListenerOn() {
		MC.audio.Play();	
	}
}
