using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one meteor shower: the charge is spent and the cars loosened by MeteorBegin, the camera
/// shakes, meteors fall on the junction and fling the cars they hit, then the lanes are refilled.
/// </summary>
public class MeteoritesControll : MonoBehaviour {

	public void StartShower () {
		WaitRandomSeconds.instance.MeteorBegin();
		WaitRandomSeconds.instance.StartCoroutine("StartShakeWhenMeteorShower");
		StartCoroutine("Shower");
	}

	IEnumerator Shower () {
		// The meteors fall while the camera shakes, from 4 to 9 seconds after the start, each one
		// on a car on the road if there is one.
		yield return new WaitForSeconds(4f);
		for(int i = 0; i < 10; i++){
			Vector3 spot = new Vector3(Random.Range(-20f, 20f), 15f, Random.Range(-20f, 20f));
			GameObject[] cars = GameObject.FindGameObjectsWithTag("ReadyForTsunami");
			if(cars.Length > 0){
				Vector3 carPosition = cars[Random.Range(0, cars.Length)].transform.position;
				spot = new Vector3(carPosition.x, 15f, carPosition.z);
			}
			GameObject meteor = new GameObject("Meteorite");
			meteor.tag = "Push";
			meteor.transform.position = spot;
			meteor.transform.localScale = new Vector3(3f, 3f, 3f);
			meteor.AddComponent<BoxCollider>();
			meteor.AddComponent<Rigidbody>().velocity = new Vector3(0f, -60f, 0f);
			Destroy(meteor, 2f);
			yield return new WaitForSeconds(0.5f);
		}
		yield return new WaitForSeconds(2f);
		WaitRandomSeconds.instance.TsunamiEnds();
	}
}
