using UnityEngine;

public class GameOverColliderClick : MonoBehaviour {

	/// <summary>
	/// Clicking the game-over collider asks SpawnManager to restart. The SpawnManager object must
	/// exist by name.
	/// </summary>
	void OnMouseDown () {
		
		SpawnManager instance = GameObject.Find ("SpawnManager").GetComponent(typeof(SpawnManager)) as SpawnManager;
		instance.clicktorestart();

	}
	
}
