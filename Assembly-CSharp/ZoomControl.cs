using UnityEngine;

/// <summary>
/// Keeps the Main Camera's starting local position and field of view, so a round can start from
/// them again.
/// </summary>
public class ZoomControl : MonoBehaviour {

	private Vector3 startPosition;
	private float startFieldOfView;

	void Awake () {
		GameObject cam = GameObject.Find("Main Camera");
		startPosition = cam.transform.localPosition;
		startFieldOfView = cam.camera.fieldOfView;
	}

	public void ResetValues () {
		GameObject cam = GameObject.Find("Main Camera");
		cam.transform.localPosition = startPosition;
		cam.camera.fieldOfView = startFieldOfView;
	}
}
