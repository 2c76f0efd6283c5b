/*
 * Clicking this object's collider asks the SpawnManager object to restart through clicktorestart.
 */
using UnityEngine;

public class GameOverColliderClick : MonoBehaviour {

	void OnMouseDown () {
		
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().clicktorestart();

	}
	
}
