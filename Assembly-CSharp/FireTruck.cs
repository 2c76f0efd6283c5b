/*
 * Drives the flashing red and blue lights of a fire truck. Awake caches four child Lights and
 * starts FlashLights, an endless loop of randomly chosen flash patterns. Update restarts that loop
 * whenever activeB is false while the object is active, which lets the spawner reset activeB after
 * reactivating the truck.
 */
using UnityEngine;
using System.Collections;

public class FireTruck : MonoBehaviour {
	
	Light RedL;
	Light RedR;
	Light BlueL;
	Light BlueR;
	public bool activeB;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Awake() {
		
		Debug.Log("AWAKE");
		StopCoroutine ("FlashLights");
		
		RedL = transform.FindChild ("FireRedL").GetComponent(typeof(Light)) as Light;
		RedR = transform.FindChild ("FireRedR").GetComponent(typeof(Light)) as Light;
		
		BlueL = transform.FindChild ("FireBlueL").GetComponent(typeof(Light)) as Light;
		BlueR = transform.FindChild ("FireBlueR").GetComponent(typeof(Light)) as Light;
		
		StartCoroutine ("FlashLights");
	
	}
	
	IEnumerator FlashLights () {
		
		
		while(true){
			
			
			// Range(0, 4) yields 0–3, so the slow pattern runs three times in four and the quick
			// one once. The slow pattern is five 1 s cycles (5 s); the quick one is ten 0.4 s
			// cycles (4 s). Both light the diagonal pairs RedL+BlueR and RedR+BlueL in turn.
			int rand = Random.Range(0, 4);
			
			if(rand != 3){
				/// FLASH ON EDGES
				for(int i = 0; i < 5; i++){
					
					RedR.light.enabled = false;
					BlueL.light.enabled = false;
					RedL.light.enabled = true;
					BlueR.light.enabled = true;
					yield return new WaitForSeconds(0.5f);
				
					RedL.light.enabled = false;
					BlueR.light.enabled = false;
					RedR.light.enabled = true;
					BlueL.light.enabled = true;
					yield return new WaitForSeconds(0.5f);
					
				}
				
			}else{
				/// QUICK FLASH
				
				for(int i = 0; i < 10; i++){
					
					RedR.light.enabled = false;
					BlueL.light.enabled = false;
					RedL.light.enabled = true;
					BlueR.light.enabled = true;
					yield return new WaitForSeconds(0.2f);
				
					RedL.light.enabled = false;
					BlueR.light.enabled = false;
					RedR.light.enabled = true;
					BlueL.light.enabled = true;
					yield return new WaitForSeconds(0.2f);
					
				}
				
			}
			
			
		}
		
	}

	
	// Update is called once per frame
	void Update () {
		if(!activeB){
			if(gameObject.activeSelf){
				// Setting activeB before restarting means the loop restarts once per reset rather
				// than every frame.
				activeB = true;
				StopCoroutine ("FlashLights");
				StartCoroutine ("FlashLights");
			}
		}
	}
	
}
