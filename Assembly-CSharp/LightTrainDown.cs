/*
 * Handles clicks on the TrainDown light. Update raycasts a left press from the main camera, and a
 * hit on this object runs ClickOnIt. ClickOnIt sets GV.SemaforTrainDown and calls ToGreen or
 * ToRed, which drive SwitchLightTrainDownCoroutine and After7Seconds. Turning green also calls
 * ContinueMoving on the Train2 component of GV.TrainDownGO. No vehicle MoveFromRed flags are
 * touched here.
 */
using UnityEngine;

public class LightTrainDown : MonoBehaviour {

	GlobalVariables GV;
	Camera maincamera;
	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Update reacts only while this is true. A click or GameOverF clears it, and Start2 sets it.
	/// </summary>
	public bool touchSemaforListener = true;

	/// <summary>
	/// Runs before any Start, so the collider and random counting are active as soon as the object
	/// loads.
	/// </summary>
	void Awake() {
		GetComponent<SwitchLightTrainDownCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().StartRandomCounting();
		maincamera = GameObject.Find("Main Camera").camera;
		GV = GameObject.Find ("GlobalVariables").GetComponent <GlobalVariables>();
	}

	/// <summary>
	/// Begins a round with input allowed, GV.SemaforTrainDown false, the collider enabled and
	/// counting restarted.
	/// </summary>
	public void Start2() {
		touchSemaforListener = true;
		if(GV!=null)
			GV.SemaforTrainDown = false;
		GetComponent<SwitchLightTrainDownCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().StartRandomCounting();
	}

	/// <summary>
	/// Blocks input first, then restores BoxTrainDown's Mesh materials 2 and 0. It resets and stops
	/// the counter and writes false to GV.SemaforTrainDown directly, without calling ToRed.
	/// </summary>
	public void GameOverF() {
		touchSemaforListener = false;
		GameObject.Find ("BoxTrainDown").transform.FindChild("Mesh").renderer.materials[2].color = new Color (0.09803922f, 0.09803922f, 0.09803922f, 1);
		GameObject.Find ("BoxTrainDown").transform.FindChild("Mesh").renderer.materials [0].color = Color.white;
		GetComponent<SwitchLightTrainDownCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().resetchoosenOnceAfterGameOver();
		GetComponent<After7Seconds>().Stop7SecondsCor();
		GV.SemaforTrainDown = false;
	}

	/// <summary>
	/// Called only when GV.SemaforTrainDown is false, so SwitchLightToRF always receives false.
	/// </summary>
	void ToRed () {
		GetComponent<SwitchLightTrainDownCoroutine>().EnableCollider();
		GetComponent<After7Seconds>().changealreadyStartedWhenGoingToRed();
		GetComponent<SwitchLightTrainDownCoroutine>().SwitchLightToRF(GV.SemaforTrainDown);
	}
	
	/// <summary>
	/// Called only when GV.SemaforTrainDown is true. It needs GV.TrainDownGO to be set and to carry
	/// a Train2 component for ContinueMoving.
	/// </summary>
	void ToGreen () {
		GetComponent<SwitchLightTrainDownCoroutine>().DisableCollider();
		GetComponent<After7Seconds>().Stop7SecondsCor();
		GetComponent<SwitchLightTrainDownCoroutine>().SwitchLightToGF(GV.SemaforTrainDown) ;
		GV.TrainDownGO.GetComponent<Train2>().ContinueMoving();
	}

	/// <summary>
	/// The value returned by GV.BoolFlip becomes GV.SemaforTrainDown and chooses the branch.
	/// </summary>
	public void ClickOnIt() {
		touchSemaforListener = false;
		GV.SemaforTrainDown = GV.BoolFlip (GV.SemaforTrainDown);
		if (GV.SemaforTrainDown)
			ToGreen();
		else 
			ToRed();
	}

	/// <summary>
	/// The nearest collider on the ray must be this object for the click to count.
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
