/*
 * Handles clicks on the Up traffic light. Update raycasts each left press from the main camera,
 * and a hit on this object reaches ClickOnIt. ClickOnIt sets GV.SemaforUp from GV.BoolFlip and
 * runs ToGreen or ToRed. These drive SwitchLightCoroutineUp and After7Seconds and set the VU1/VU2
 * MoveFromRed flags and red-light counters. Start2 opens a round and GameOverF closes it, and
 * touchSemaforListener blocks input between a click and the next Start2.
 */
using UnityEngine;

public class LightUp : MonoBehaviour {
	
	GlobalVariables GV;
	Camera maincamera;
	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Only while this is true does Update raycast. ClickOnIt and GameOverF clear it, and Start2
	/// sets it.
	/// </summary>
	public bool touchSemaforListener = true;

	/// <summary>
	/// Awake precedes any Start, so the collider and counting are live at load. The camera and
	/// GlobalVariables are found by exact object name.
	/// </summary>
	void Awake() {
		GetComponent<SwitchLightCoroutineUp>().EnableCollider();
		GetComponent<After7Seconds>().StartRandomCounting();
		maincamera = GameObject.Find("Main Camera").camera;
		GV = GameObject.Find ("GlobalVariables").GetComponent <GlobalVariables>();
	}

	/// <summary>
	/// Opens a round: input allowed, GV.SemaforUp false when GV exists, collider enabled and
	/// counting restarted.
	/// </summary>
	public void Start2() {
		touchSemaforListener = true;
		if(GV!=null)
			GV.SemaforUp = false;
		GetComponent<SwitchLightCoroutineUp>().EnableCollider();
		GetComponent<After7Seconds>().StartRandomCounting();
	}

	/// <summary>
	/// Resets BoxUp's Mesh materials 2 and 0 and traffic_lights_euUP's Mesh 1 materials 2 and 4 to
	/// fixed colours. It also blocks input, stops the counter and clears both VU flags.
	/// </summary>
	public void GameOverF() {
		GetComponent<SwitchLightCoroutineUp>().EnableCollider();
		GetComponent<After7Seconds>().resetchoosenOnceAfterGameOver();
		GameObject.Find ("BoxUp").transform.FindChild("Mesh").renderer.materials[2].color = new Color (0.09803922f, 0.09803922f, 0.09803922f, 1);
		GameObject.Find ("BoxUp").transform.FindChild("Mesh").renderer.materials [0].color = Color.white;
		GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[2].color = Color.white;
		GameObject.Find("traffic_lights_euUP").transform.FindChild("Mesh 1").renderer.materials[4].color = new Color (0.09803922f, 0.09803922f, 0.09803922f, 1);
		touchSemaforListener = false;
		GetComponent<After7Seconds>().Stop7SecondsCor();
		GV.VU1MoveFromRed = false;
		GV.VU2MoveFromRed = false;
	}

	/// <summary>
	/// Only reached when GV.SemaforUp is false, so SwitchLightToRF always gets false. The collider
	/// is re-enabled and both VU flags are cleared.
	/// </summary>
	void ToRed () {
		GetComponent<SwitchLightCoroutineUp>().EnableCollider();
		GetComponent<After7Seconds>().changealreadyStartedWhenGoingToRed();
		GetComponent<SwitchLightCoroutineUp>().SwitchLightToRF(GV.SemaforUp );
		GV.VU1MoveFromRed = false;
		GV.VU2MoveFromRed = false;
	}
	
	/// <summary>
	/// Only reached when GV.SemaforUp is true, so SwitchLightToGF always gets true. The collider is
	/// disabled, the coroutine stopped, and both VU flags are set with their counters at zero.
	/// </summary>
	void ToGreen () {
		GetComponent<SwitchLightCoroutineUp>().DisableCollider();
		GetComponent<After7Seconds>().Stop7SecondsCor();
		GetComponent<SwitchLightCoroutineUp>().SwitchLightToGF(GV.SemaforUp );
		GV.VU2MoveFromRed = true;
		GV.VehUp2RedLightCount = 0;
		GV.VU1MoveFromRed = true;
		GV.VehUp1RedLightCount = 0;	
	}

	/// <summary>
	/// Clears input before updating the flag. GV.SemaforUp's new value chooses the branch.
	/// </summary>
	public void ClickOnIt() {
		touchSemaforListener = false;
		GV.SemaforUp = GV.BoolFlip (GV.SemaforUp);
		
		if (GV.SemaforUp)
			ToGreen();
		else 
			ToRed();
	}

	/// <summary>
	/// The hit must be this very GameObject, found as the nearest collider on the ray.
	/// </summary>
	void Update() {
		if (Input.GetMouseButtonDown(0) && touchSemaforListener)  {
			ray = maincamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)) {
				if(hit.collider.gameObject == gameObject) {
					
					ClickOnIt();		
				}
			}
		}
	}
}
