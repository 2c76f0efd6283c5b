/*
 * Handles clicks on the TrainUp light. A left press is raycast from the main camera, and a hit on
 * this object runs ClickOnIt. ClickOnIt updates GV.SemaforTrainUp and calls ToGreen or ToRed
 * through SwitchLightCoroutine and After7Seconds. On green it also calls ContinueMoving on the
 * Train1 component of GV.TrainUpGo. touchSemaforListener admits one click per round, from Start2
 * until a click or GameOverF.
 */
using UnityEngine;

public class LightTrainUp : MonoBehaviour {

	GlobalVariables GV;
	Camera maincamera;
	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Update checks this before raycasting. It is cleared on each click and set again only by
	/// Start2.
	/// </summary>
	public bool touchSemaforListener = true;

	/// <summary>
	/// Needs objects named "Main Camera" and "GlobalVariables". The collider and counting start
	/// before any Start.
	/// </summary>
	void Awake() {
		GetComponent<SwitchLightCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().StartRandomCounting();
		maincamera = GameObject.Find("Main Camera").camera;
		GV = GameObject.Find ("GlobalVariables").GetComponent <GlobalVariables>();
	}

	/// <summary>
	/// Begins a round: input allowed, GV.SemaforTrainUp false, collider enabled and counting
	/// restarted.
	/// </summary>
	public void Start2() {
		touchSemaforListener = true;
		if(GV!=null)
			GV.SemaforTrainUp = false;
		GetComponent<SwitchLightCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().StartRandomCounting();
	}

	/// <summary>
	/// Disables input, restores BoxTrainUp's Mesh materials 2 and 0, resets and stops the counter,
	/// and sets GV.SemaforTrainUp to false without going through ToRed.
	/// </summary>
	public void GameOverF() {
		touchSemaforListener = false;
		GameObject.Find ("BoxTrainUp").transform.FindChild("Mesh").renderer.materials[2].color = new Color (0.09803922f, 0.09803922f, 0.09803922f, 1);
		GameObject.Find ("BoxTrainUp").transform.FindChild("Mesh").renderer.materials [0].color = Color.white;
		GetComponent<SwitchLightCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().resetchoosenOnceAfterGameOver();
		GetComponent<After7Seconds>().Stop7SecondsCor();
		GV.SemaforTrainUp = false;
	}

	/// <summary>
	/// Reached only with GV.SemaforTrainUp false, so SwitchLightToRF is always given false.
	/// </summary>
	void ToRed () {
		GetComponent<SwitchLightCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().changealreadyStartedWhenGoingToRed();
		GetComponent<SwitchLightCoroutine>().SwitchLightToRF(GV.SemaforTrainUp);
	}
	
	/// <summary>
	/// Reached only with GV.SemaforTrainUp true. GV.TrainUpGo must hold a Train1 component for
	/// ContinueMoving.
	/// </summary>
	void ToGreen () {
		GetComponent<SwitchLightCoroutine>().DisableCollider();
		GetComponent<After7Seconds>().Stop7SecondsCor();
		GetComponent<SwitchLightCoroutine>().SwitchLightToGF(GV.SemaforTrainUp) ;
		GV.TrainUpGo.GetComponent<Train1>().ContinueMoving();
	}
	
	/// <summary>
	/// Input closes before GV.BoolFlip's result is stored, and that stored value picks the branch.
	/// </summary>
	public void ClickOnIt() {
		touchSemaforListener = false;
		GV.SemaforTrainUp= GV.BoolFlip (GV.SemaforTrainUp);
		
		if (GV.SemaforTrainUp)
			ToGreen();
		else 
			ToRed();
	}
	
	/// <summary>
	/// A click counts only when the first collider under the pointer is this object.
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
