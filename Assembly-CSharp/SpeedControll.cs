/*
 * Each vehicle carries one of these components. It holds the vehicle's speed and spacing, settles
 * bumps between vehicles, starts game over on a crash, plays sounds and schedules the spawn of the
 * next vehicle. Other scripts drive it through its public methods, and the speed of one instance
 * is read by another through GetSpeed during collisions. The createdNext flag lets each vehicle
 * request a successor from SpawnManager at most once until createdNextToFalse or DisableTruck
 * clears it. Start must run before any spawn method, because those read CFT. The delayed callbacks
 * go to the first attached Vehicle* component found in a fixed order.
 */
using UnityEngine;
using System.Collections;

public class SpeedControll : MonoBehaviour {

	/// <summary>
	/// Read by the other vehicle through GetSpeed in OnCollisionEnter, and lowered there to match a
	/// slower vehicle.
	/// </summary>
	public float speed;
	/// <summary>
	/// Set to true by the spawn methods so a successor is requested once. Only createdNextToFalse
	/// and DisableTruck set it back to false.
	/// </summary>
	private bool createdNext;
	/// <summary>
	/// Assigned in Start. A spawn method that runs before Start dereferences null and throws
	/// NullReferenceException.
	/// </summary>
	CreateFireTruck CFT;

	/// <summary>
	/// Set to true by canRestartCor one second after that coroutine starts.
	/// </summary>
	private bool canRestart;

	/// <summary>
	/// Stays 1 until SetCarMultiplyer copies the shared value. It chooses the gap band in
	/// SetFurtherPosition and the wait band in the CreateVeh* coroutines.
	/// </summary>
	public float carSpeedMultiplyer = 1f;
	/// <summary>
	/// Stays 1 until SetTrainMultiplyer copies the shared value.
	/// </summary>
	public float trainSpeedMultiplyer = 1f;
	
	/// <summary>
	/// Lets the first vehicle whose name ends in "a" skip the random gap one time.
	/// </summary>
	public bool firsttime = true;



/// <summary>
/// Copies the current shared value. Call it before SetFurtherPosition so the gap matches the
/// current multiplier.
/// </summary>
public void SetCarMultiplyer() {
		
		carSpeedMultiplyer = WaitRandomSeconds.instance.carSpeedMultiplyer;
}

/// <summary>
/// Copies the current shared train multiplier from WaitRandomSeconds.instance.
/// </summary>
public void SetTrainMultiplyer() {
		
		trainSpeedMultiplyer = WaitRandomSeconds.instance.trainSpeedMultiplyer;
}

	void Start() {
		// Finds the object by name. If no object is called "CreateFireTruck", Find returns null
		// and the GetComponent call throws.
		CFT = GameObject.Find ("CreateFireTruck").GetComponent (typeof(CreateFireTruck)) as CreateFireTruck;
	}
/// <summary>
/// Pushes the vehicle back along its lane by a random gap so vehicles do not spawn on top of each
/// other. Higher car multipliers give smaller gaps, down to 0 at 2.5 and above.
/// </summary>
public void SetFurtherPosition() {
		float movemin = 0;
		
		
		// The bands are tested in rising order and the first upper bound above the multiplier
		// wins. For example, 2.1 fails the tests for 1.5, 1.75 and 2, passes the test for 2.25,
		// and gives a gap between 15 and 33.
		if (carSpeedMultiplyer < 1.5f) {
			movemin = Random.Range (35f, 55f);
		} else if (carSpeedMultiplyer < 1.75f) {
			movemin = Random.Range (30f, 47f);
		} else if (carSpeedMultiplyer < 2f) {
			movemin = Random.Range (23f, 42f);
		} else if (carSpeedMultiplyer < 2.25f) {
			movemin = Random.Range (15f, 33f);
		} else if (carSpeedMultiplyer < 2.5f) {
			movemin = Random.Range (10f, 15f);
		} else {
			movemin = 0f;
		}
		// The lane comes from the name prefix. The length test keeps Substring from throwing on
		// short names, and it also requires something after the prefix, so a name that is exactly
		// "VehicleDown1" matches no branch. Down lanes move by +z.
		if (gameObject.name.Length > 12 && (gameObject.name.Substring (0, 12) == "VehicleDown1" || gameObject.name.Substring (0, 12) == "VehicleDown2")) {
						if(firsttime)
						{
							// Only the exact "a" name gets a zero gap, and only once, because
							// firsttime is cleared here. Any other name keeps firsttime true but
							// still gets the random gap.
							if(gameObject.name == "VehicleDown1a" || gameObject.name == "VehicleDown2a")
							{
								movemin = 0;
								firsttime = false;
							}
						
						}
						transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + movemin);
						
		} else if (gameObject.name.Length > 10 && (gameObject.name.Substring (0, 10) == "VehicleUp1" || gameObject.name.Substring (0, 10) == "VehicleUp2")) {
						if(firsttime)
						{
							if(gameObject.name == "VehicleUp1a" || gameObject.name == "VehicleUp2a")
							{
								movemin = 0;
								firsttime = false;
							}
						}
							transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - movemin);
						
			}else if (gameObject.name.Length > 14 && gameObject.name.Substring (0, 14) == "VehicleRightUp" || gameObject.name.Length > 12 && gameObject.name.Substring (0, 12) == "VehicleRight") {
						if(firsttime)
						{
							if(gameObject.name == "VehicleRightUpa" || gameObject.name == "VehicleRighta")
							{
								movemin = 0;
								firsttime = false;
							}
						
						}
							// A fixed offset of 5 is always added on the x lanes, so even the "a"
							// vehicle with a zero gap moves 5 units.
							transform.position = new Vector3 (transform.position.x - 5 - movemin, transform.position.y, transform.position.z);
						
					
			} else if (gameObject.name.Length > 15 && gameObject.name.Substring (0, 15) == "VehicleLeftDown" || gameObject.name.Length > 11 && gameObject.name.Substring (0, 11) == "VehicleLeft") {
							if(firsttime)
							{
				if(gameObject.name == "VehicleLeftDowna" || gameObject.name == "VehicleLefta")
								{
									movemin = 0;
									firsttime = false;
								}
							
							
							}
							
							// For example, a gap of 20 moves a left-lane vehicle from x = 0 to x =
							// 25.
							transform.position = new Vector3 (transform.position.x + 5 + movemin, transform.position.y, transform.position.z);
						
			}
		
}

/// <summary>
/// Starts the clip only when TrSoundOff is 0. A missing key also reads as 0. The volume ramp starts
/// in every case.
/// </summary>
public void FTFadeIn()
{
		if(PlayerPrefs.GetInt ("TrSoundOff") == 0)
        {
          audio.Play();
        }
		StartCoroutine("FTFadeInCor");
}

/// <summary>
/// Raises the volume by 0.1 every half second. Starting from 0, it takes ten steps, about five
/// seconds, to reach 1. AudioSource clamps volume to the 0–1 range, which lets the loop end.
/// </summary>
IEnumerator FTFadeInCor()
{
		for(;audio.volume < 1;)
		{
			audio.volume = audio.volume + 0.1f;
			yield return new WaitForSeconds(0.5f);
		}
}

/// <summary>
/// Starts the fade-down coroutine by name, so StopCoroutine("TFFadeOutCor") can cancel it.
/// </summary>
public void TFFadeOut()
{
		StartCoroutine("TFFadeOutCor");
}

/// <summary>
/// Lowers the volume by 0.1 every half second. Starting from 1, it reaches 0 in about five seconds,
/// and the clamp at 0 ends the loop.
/// </summary>
IEnumerator TFFadeOutCor()
{
		for(;audio.volume > 0;)
		{
			audio.volume = audio.volume - 0.1f;
			yield return new WaitForSeconds(0.5f);
		}
		// Deactivates the vehicle and its children once the fade ends. Coroutines on an inactive
		// object stop running.
		gameObject.SetActiveRecursively(false);
}
	/// <summary>
	/// Reopens the spawn guard, so this vehicle can request one more successor.
	/// </summary>
	public void createdNextToFalse (){
		createdNext = false;
	}


	/// <summary>
	/// Also overwritten by OnCollisionEnter when this vehicle catches up to a slower one.
	/// </summary>
	public void SetSpeed(float sp){
		speed = sp;

	}
	/// <summary>
	/// Keeps the collider's width and height, sets its depth to 0.97 and moves its center 0.12
	/// forward on local z.
	/// </summary>
	public void ChangeColliderSizeIfHatchback()
    {  
        gameObject.GetComponent<BoxCollider>().size = new Vector3(gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y, 0.97f);
        gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, 0.12f);
    }

	/// <summary>
	/// Sets the collider width to 2 and depth to 2.3, and keeps the current height.
	/// </summary>
	private void ChangeColliderSizeIfLeftRightNormal()
    {  
        gameObject.GetComponent<BoxCollider>().size = new Vector3(2f, gameObject.GetComponent<BoxCollider>().size.y, 2.3f);
    }

    /// <summary>
    /// Sets all three collider dimensions to fixed values, without regard to the current size.
    /// </summary>
    private void ResetColliderSizeForLeft()
    {  
        gameObject.GetComponent<BoxCollider>().size = new Vector3(1f, 0.4f, 1.27f);
    }

	public float GetSpeed() {
		return speed;
	}

	public void SetCreatedNext(bool created){
}

	/// <summary>
	/// Other scripts read this to learn whether a successor has already been requested.
	/// </summary>
	public bool GetCreatedNext() {
		return createdNext;
	}

/// <summary>
/// Plays the component's own clip only when TrSoundOff is 0.
/// </summary>
public void PLayTrain() {
		
		if(PlayerPrefs.GetInt("TrSoundOff") == 0)
		{
			gameObject.audio.Play ();
		}
	}
	
/// <summary>
/// When sound is on, plays the train clip and also creates a horn prefab from Resources that is
/// destroyed after one second.
/// </summary>
public void PLayTrainStart() {
		if(PlayerPrefs.GetInt("TrSoundOff") == 0)
        {
			gameObject.audio.Play ();
			// Resources.Load returns null if the asset is missing, and the Instantiate and cast
			// then fail.
			GameObject go =  (GameObject)Instantiate(Resources.Load("TrainHorn"));
			Destroy(go, 1);
		}
	}
/// <summary>
/// With int arguments, Random.Range excludes the maximum, so it returns 0 or 1 and each horn prefab
/// has an even chance.
/// </summary>
public void PlayHornOnQueue()
	{
		if(PlayerPrefs.GetInt("TrSoundOff") == 0)
		{
			GameObject go;
      		if(Random.Range (0, 2) == 0)
      		{
				 go =  (GameObject)Instantiate(Resources.Load("Horn"));
      		} else {
         		go =  (GameObject)Instantiate(Resources.Load("Horn2"));
           
      		}
			Destroy(go, 1);
		}
	}

	/// <summary>
	/// The cases are checked in order, and each one returns once its tag test matches, so at most
	/// one case acts on a contact. Same-lane contacts and some crossing tag pairs count as
	/// queueing: the faster vehicle drops to the other's speed and honks. Any other tagged vehicle
	/// inside the central area causes a crash and game over.
	/// </summary>
	void OnCollisionEnter(Collision col)
    {
		//colliderek egyet beep-elnek
        if (col.gameObject.tag == gameObject.tag)
        {
            // For same-tag VU1 or VU2 contacts, the follower is the vehicle with the lower z.
            if (gameObject.tag == "VU1" || gameObject.tag == "VU2")
            {
                // If the other object has no SpeedControll, the as-cast yields null and the call
                // throws.
                float f = (col.gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).GetSpeed();
				// Both vehicles get this callback. Only the faster one passes this test, so only
				// that one slows down.
				if (speed > f)
				{
					if (gameObject.transform.position.z < col.gameObject.transform.position.z) 
					{
						// Sets speed equal to f. For example, with speed 12 and f 8: 12 - (12 - 8)
						// = 8.
						speed -= (speed - f);
						// Only the first matching component in this fixed order gets
						// StopCollision, even if more than one is attached.
						if(GetComponent<VehicleUp1>() != null)
						{
							GetComponent<VehicleUp1>().StopCollision();
						} else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().StopCollision();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().StopCollision();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().StopCollision();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().StopCollision();
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().StopCollision();
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().StopCollision();
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().StopCollision();
						}
						// Plays a horn for the bump only when sound is on. The prefab instance is
						// removed after one second.
						if(PlayerPrefs.GetInt("TrSoundOff") == 0)
						{
							GameObject go;
	      					if(Random.Range (0, 2) == 0)
	      					{
								 go =  (GameObject)Instantiate(Resources.Load("Horn"));
	      					} else {
	         					go =  (GameObject)Instantiate(Resources.Load("Horn2"));
	           
	      					}
							Destroy(go, 1);
						}

					}
				}
				// Returns even when nothing slowed, so same-tag VU vehicles never reach the crash
				// check.
				return;
            }
        }
		if (col.gameObject.tag != gameObject.tag)
        {
			// A VU2 and a VR1 vehicle meet without a crash when the VR1 vehicle is at z of 8 or
			// more. The z test applies to whichever of the two is tagged VR1.
			if (col.gameObject.tag == "VU2" && gameObject.tag == "VR1" && col.gameObject.transform.position.z >= 8f|| gameObject.tag == "VU2" && col.gameObject.tag == "VR1" && gameObject.transform.position.z >= 8f)
            {
				float f = (col.gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).GetSpeed();
				// Logs both speeds on every contact that matches this case.
				Debug.Log(speed + " " + f);
				if (speed > f)
				{
					
					// The first branch handles the faster vehicle being behind, at lower z. It
					// returns after acting.
					if (gameObject.transform.position.z < col.gameObject.transform.position.z)
					{
						
						speed -= (speed - f);
						if(GetComponent<VehicleUp1>() != null)
						{
							
							GetComponent<VehicleUp1>().StopCollision();
						
						} else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().StopCollision();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().StopCollision();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().StopCollision();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().StopCollision();
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().StopCollision();
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().StopCollision();
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().StopCollision();
						}
						if(PlayerPrefs.GetInt("TrSoundOff") == 0)
						{
							GameObject go;
      						if(Random.Range (0, 2) == 0)
      						{
								 go =  (GameObject)Instantiate(Resources.Load("Horn"));
      						} else {
         						go =  (GameObject)Instantiate(Resources.Load("Horn2"));
           
      						}
							Destroy(go, 1);
						}
						return;
					} 
				}
				// The second branch handles the faster vehicle at greater z. Together, the two
				// branches slow the faster vehicle unless both have exactly the same z.
				if (speed > f)
					{
					if (gameObject.transform.position.z > col.gameObject.transform.position.z)
					{
						
						speed -= (speed - f);
						if(GetComponent<VehicleUp1>() != null)
						{
							GetComponent<VehicleUp1>().StopCollision();
						} else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().StopCollision();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().StopCollision();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().StopCollision();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().StopCollision();
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().StopCollision();
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().StopCollision();
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().StopCollision();
						}
						if(PlayerPrefs.GetInt("TrSoundOff") == 0)
						{
							GameObject go;
      						if(Random.Range (0, 2) == 0)
      						{
								 go =  (GameObject)Instantiate(Resources.Load("Horn"));
      						} else {
         						go =  (GameObject)Instantiate(Resources.Load("Horn2"));
           
      						}
							Destroy(go, 1);
						}
					} 
					}
				// Returns in every case, so this pair never reaches the crash check.
				return;
            }
        }
		if (col.gameObject.tag != gameObject.tag)
       {
			// A VL1 and a VD1 vehicle count as queueing when the VL1 vehicle is at z of -8 or
			// less.
			if (col.gameObject.tag == "VL1" && gameObject.tag == "VD1" && col.gameObject.transform.position.z <= -8f || gameObject.tag == "VL1"  && col.gameObject.tag == "VD1" && gameObject.transform.position.z <= -8f)
            {
				float f = (col.gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).GetSpeed();
				// The same pair of branches as the VU2/VR1 case: the faster vehicle slows
				// whichever side it is on.
				if (speed > f)
				{
					
				if (gameObject.transform.position.z < col.gameObject.transform.position.z) 
				{
					speed -= (speed - f);
					if(GetComponent<VehicleUp1>() != null)
					{
						GetComponent<VehicleUp1>().StopCollision();
					} else if(GetComponent<VehicleUp2>() != null)
					{
						GetComponent<VehicleUp2>().StopCollision();
					} else if(GetComponent<VehicleDown1>() != null)
					{
						GetComponent<VehicleDown1>().StopCollision();
					} else if(GetComponent<VehicleDown2>() != null)
					{
						GetComponent<VehicleDown2>().StopCollision();
					} else if(GetComponent<VehicleLeft2>() != null)
					{
						GetComponent<VehicleLeft2>().StopCollision();
					} else if(GetComponent<VehicleLeft1>() != null)
					{
						GetComponent<VehicleLeft1>().StopCollision();
					} else if(GetComponent<VehicleRight2>() != null)
					{
						GetComponent<VehicleRight2>().StopCollision();
					} else if(GetComponent<VehicleRight1>() != null)
					{
						GetComponent<VehicleRight1>().StopCollision();
					}
					if(PlayerPrefs.GetInt("TrSoundOff") == 0)
					{
						GameObject go;
  						if(Random.Range (0, 2) == 0)
  						{
							 go =  (GameObject)Instantiate(Resources.Load("Horn"));
  						} else {
     						go =  (GameObject)Instantiate(Resources.Load("Horn2"));
       
  						}
						Destroy(go, 1);
					}
					return;
				} 
				}
					if (speed > f)
					{
					if (gameObject.transform.position.z > col.gameObject.transform.position.z)
					{
						
						speed -= (speed - f);
						if(GetComponent<VehicleUp1>() != null)
						{
							GetComponent<VehicleUp1>().StopCollision();
						} else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().StopCollision();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().StopCollision();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().StopCollision();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().StopCollision();
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().StopCollision();
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().StopCollision();
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().StopCollision();
						}
						if(PlayerPrefs.GetInt("TrSoundOff") == 0)
						{
							GameObject go;
      						if(Random.Range (0, 2) == 0)
      						{
								 go =  (GameObject)Instantiate(Resources.Load("Horn"));
      						} else {
         						go =  (GameObject)Instantiate(Resources.Load("Horn2"));
           
      						}
							Destroy(go, 1);
						}
					} 
					}
				return;
            }
        }
		// For same-tag VD1 or VD2 contacts, the follower is the vehicle with the greater z, the
		// opposite of the up lanes.
		if (col.gameObject.tag == gameObject.tag)
       {
			if (gameObject.tag == "VD1" || gameObject.tag == "VD2")
            {
				float f = (col.gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).GetSpeed();
				if (speed > f)
				{
					if (gameObject.transform.position.z > col.gameObject.transform.position.z) 
				{
					speed -= (speed - f);
					if(GetComponent<VehicleUp1>() != null)
					{
						GetComponent<VehicleUp1>().StopCollision();
					} else if(GetComponent<VehicleUp2>() != null)
					{
						GetComponent<VehicleUp2>().StopCollision();
					} else if(GetComponent<VehicleDown1>() != null)
					{
						GetComponent<VehicleDown1>().StopCollision();
					} else if(GetComponent<VehicleDown2>() != null)
					{
						GetComponent<VehicleDown2>().StopCollision();
					} else if(GetComponent<VehicleLeft2>() != null)
					{
						GetComponent<VehicleLeft2>().StopCollision();
					} else if(GetComponent<VehicleLeft1>() != null)
					{
						GetComponent<VehicleLeft1>().StopCollision();
					} else if(GetComponent<VehicleRight2>() != null)
					{
						GetComponent<VehicleRight2>().StopCollision();
					} else if(GetComponent<VehicleRight1>() != null)
					{
						GetComponent<VehicleRight1>().StopCollision();
					}
					if(PlayerPrefs.GetInt("TrSoundOff") == 0)
					{
						GameObject go;
  						if(Random.Range (0, 2) == 0)
  						{
							 go =  (GameObject)Instantiate(Resources.Load("Horn"));
  						} else {
     						go =  (GameObject)Instantiate(Resources.Load("Horn2"));
       
  						}
						Destroy(go, 1);
					}
				} 
				}
				return;
            }
        }
		if (col.gameObject.tag == gameObject.tag)
       {
				// VR1 vehicles queue only when this vehicle is at z of 8 or more. Any VR2 contact
				// queues. The follower is the vehicle with the greater z.
				if (gameObject.tag == "VR1" && gameObject.transform.position.z >= 8f || gameObject.tag == "VR2")
            {
				float f = (col.gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).GetSpeed();
				if (speed > f)
				{
					if (gameObject.transform.position.z > col.gameObject.transform.position.z) 
				{
					speed -= (speed - f);
					if(GetComponent<VehicleUp1>() != null)
					{
						GetComponent<VehicleUp1>().StopCollision();
					} else if(GetComponent<VehicleUp2>() != null)
					{
						GetComponent<VehicleUp2>().StopCollision();
					} else if(GetComponent<VehicleDown1>() != null)
					{
						GetComponent<VehicleDown1>().StopCollision();
					} else if(GetComponent<VehicleDown2>() != null)
					{
						GetComponent<VehicleDown2>().StopCollision();
					} else if(GetComponent<VehicleLeft2>() != null)
					{
						GetComponent<VehicleLeft2>().StopCollision();
					} else if(GetComponent<VehicleLeft1>() != null)
					{
						GetComponent<VehicleLeft1>().StopCollision();
					} else if(GetComponent<VehicleRight2>() != null)
					{
						GetComponent<VehicleRight2>().StopCollision();
					} else if(GetComponent<VehicleRight1>() != null)
					{
						GetComponent<VehicleRight1>().StopCollision();
					}
					
					if(PlayerPrefs.GetInt("TrSoundOff") == 0)
					{
						GameObject go;
  						if(Random.Range (0, 2) == 0)
  						{
							 go =  (GameObject)Instantiate(Resources.Load("Horn"));
  						} else {
     						go =  (GameObject)Instantiate(Resources.Load("Horn2"));
       
  						}
						Destroy(go, 1);
					}
				} 
				}
				return;
            }
        }
		if (col.gameObject.tag == gameObject.tag)
       {
			// VL1 vehicles queue only when this vehicle is at z of -8 or less. Any VL2 contact
			// queues. Again, the vehicle with the greater z slows.
			if (gameObject.tag == "VL1" && gameObject.transform.position.z <= -8f || gameObject.tag == "VL2")
            {
				float f = (col.gameObject.GetComponent(typeof(SpeedControll)) as SpeedControll).GetSpeed();
				if (speed > f)
				{
					
				if (gameObject.transform.position.z > col.gameObject.transform.position.z) 
				{
					speed -= (speed - f);
					if(GetComponent<VehicleUp1>() != null)
					{
						GetComponent<VehicleUp1>().StopCollision();
					} else if(GetComponent<VehicleUp2>() != null)
					{
						GetComponent<VehicleUp2>().StopCollision();
					} else if(GetComponent<VehicleDown1>() != null)
					{
						GetComponent<VehicleDown1>().StopCollision();
					} else if(GetComponent<VehicleDown2>() != null)
					{
						GetComponent<VehicleDown2>().StopCollision();
					} else if(GetComponent<VehicleLeft2>() != null)
					{
						GetComponent<VehicleLeft2>().StopCollision();
					} else if(GetComponent<VehicleLeft1>() != null)
					{
						GetComponent<VehicleLeft1>().StopCollision();
					} else if(GetComponent<VehicleRight2>() != null)
					{
						GetComponent<VehicleRight2>().StopCollision();
					} else if(GetComponent<VehicleRight1>() != null)
					{
						GetComponent<VehicleRight1>().StopCollision();
					}
					if(PlayerPrefs.GetInt("TrSoundOff") == 0)
					{
						GameObject go;
  						if(Random.Range (0, 2) == 0)
  						{
							 go =  (GameObject)Instantiate(Resources.Load("Horn"));
  						} else {
     						go =  (GameObject)Instantiate(Resources.Load("Horn2"));
       
  						}
						Destroy(go, 1);
					}
				} 
				}
				return;
            }
        }
		//colliderek egy masikat kioltunk
		if (col.gameObject.tag != "Sensor" && col.gameObject.tag != "Untagged")
        {
			// Same-tag VR1 or VL1 contacts outside their queue zones are still ignored and never
			// count as a crash.
			if (col.gameObject.tag == "VR1" && gameObject.tag == "VR1") 
			{
				return;
			} 
			if (col.gameObject.tag == "VL1" && gameObject.tag == "VL1") 
			{
				return;
			} 
			// A crash counts only when the other vehicle is strictly inside z from -35 to 40 and x
			// from -45 to 45.
			if (col.gameObject.transform.position.z > -35f)
            {
                if (col.gameObject.transform.position.z < (40f))
                {
	                if (col.gameObject.transform.position.x < 45f)
	                {
	                    if (col.gameObject.transform.position.x > -45f)  //csak bent vannak a jarmovek
	                    {
							// No explosion effect is shown while the tsunami flag is set.
							if(!WaitRandomSeconds.instance.tsunami)
							{
								// Passes the first contact point as the place for the effects.
								// This assumes the collision reports at least one contact.
								StartCoroutine("Explode", col.contacts[0].point);
							}
							// The flag is set before the notifications. Both vehicles in a crash
							// get this callback, and only the first one tells the lights and
							// SpawnManager.
							if(!WaitRandomSeconds.instance.gameOverBool && !WaitRandomSeconds.instance.tsunami)
							{
								WaitRandomSeconds.instance.gameOverBool = true;
								GameObject.Find ("lightDown").GetComponent<LightDown> ().GameOverF ();
								GameObject.Find ("lightLeft").GetComponent<LightLeft> ().GameOverF ();
								GameObject.Find ("lightRight").GetComponent<LightRight> ().GameOverF ();
								GameObject.Find ("lightTrainDown").GetComponent<LightTrainDown> ().GameOverF ();
								GameObject.Find ("lightTrainUp").GetComponent<LightTrainUp> ().GameOverF ();
								GameObject.Find ("lightUp").GetComponent<LightUp> ().GameOverF ();
								GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().GameOver1();


							}
		                      
    		                  // Crash is called on each vehicle that passes the area test, even
    		                  // after game over or during a tsunami.
    		                  if(GetComponent<VehicleUp1>() != null)
		                      {
									GetComponent<VehicleUp1>().Crash();
		                      } else if(GetComponent<VehicleUp2>() != null)
		                      {
									GetComponent<VehicleUp2>().Crash();
		                      } else if(GetComponent<VehicleDown1>() != null)
		                      {
									GetComponent<VehicleDown1>().Crash();
		                      } else if(GetComponent<VehicleDown2>() != null)
		                      {
									GetComponent<VehicleDown2>().Crash();
		                      } else if(GetComponent<VehicleLeft2>() != null)
		                      {
									GetComponent<VehicleLeft2>().Crash();
		                      } else if(GetComponent<VehicleLeft1>() != null)
		                      {
									GetComponent<VehicleLeft1>().Crash();
		                      } else if(GetComponent<VehicleRight2>() != null)
		                      {
									GetComponent<VehicleRight2>().Crash();
		                      } else if(GetComponent<VehicleRight1>() != null)
		                      {
									GetComponent<VehicleRight1>().Crash();
		                      }
	
	                    }
	                    
	                }
				}
            }
        }
    }
	
	/// <summary>
	/// Logs before and after a one-second wait, then sets canRestart.
	/// </summary>
	IEnumerator canRestartCor()
	{
		 Debug.Log("CanRestart1");
		 yield return new WaitForSeconds(1);
		 Debug.Log("CanRestart2");
		 canRestart = true;
	}
	
	/// <summary>
	/// Spawns an optional crash sound that lasts 5 seconds, an explosion that lasts 3 and smoke
	/// that lasts 15, all at the contact point.
	/// </summary>
	IEnumerator Explode(Vector3 point)
    {
			if(PlayerPrefs.GetInt("TrSoundOff") == 0)
		{
			GameObject crashSfx =  (GameObject)Instantiate(Resources.Load("crashSfx"));
			Destroy(crashSfx, 5);
		}
		
		GameObject explosion =  (GameObject)Instantiate(Resources.Load("explosion"));
		GameObject smoke =  (GameObject)Instantiate(Resources.Load("Fluffy Smoke Large"));
		explosion.transform.position = point;
		smoke.transform.position = point;
		Destroy(explosion, 3);
		Destroy(smoke, 15);
		// After half a second, smoke emission stops so the existing particles can fade out while
		// the object still lives.
		yield return new WaitForSeconds(0.5f);
		// Guards against the smoke object already being gone when the coroutine resumes.
		if (smoke != null) {
			(smoke.GetComponent (typeof(ParticleEmitter)) as ParticleEmitter).emit = false;
		}
    }
	/// <summary>
	/// Starts the coroutine by name, so it can be stopped with StopCoroutine using the same string.
	/// </summary>
	public void Wait1SecondF()
	{
		StartCoroutine("Wait1Second");
	}
	
	
	IEnumerator Wait1Second()
	{
		yield return new WaitForSeconds(1);
		// This first test uses the name, not a component. Substring throws on names shorter than
		// 10 characters, and a "VehicleUp1..." name without a VehicleUp1 component makes
		// GetComponent return null. The later tests check which component is attached.
		if(gameObject.name.Substring(0, 10) == "VehicleUp1")
						{
							GetComponent<VehicleUp1>().CheckIfFinallyStopped20();
						}
						else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().CheckIfFinallyStopped20();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().CheckIfFinallyStopped20();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().CheckIfFinallyStopped20();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().CheckIfFinallyStopped20();
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().CheckIfFinallyStopped20();
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().CheckIfFinallyStopped20();
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().CheckIfFinallyStopped20();
						}
	}
	
	/// <summary>
	/// Starts the one-second resume coroutine by name.
	/// </summary>
	public void Wait1Second2F()
	{
		StartCoroutine("Wait1Second2");
	}
	
	
	IEnumerator Wait1Second2()
	{
		yield return new WaitForSeconds(1);
		// Uses the same name-then-component dispatch as Wait1Second, with the same throw on short
		// names.
		if(gameObject.name.Substring(0, 10) == "VehicleUp1")
						{
							GetComponent<VehicleUp1>().MovingUpAfterFullStopOnRed12();
						}
						else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().MovingUpAfterFullStopOnRed12();
						}
	}
	
	/// <summary>
	/// Starts the two-second check coroutine by name.
	/// </summary>
	public void Wait2SecondsF()
	{
		StartCoroutine("Wait2Seconds");
	}
	
	
	/// <summary>
	/// Waits two seconds. Left and right components get the argument true, while up and down
	/// components are called with no argument.
	/// </summary>
	IEnumerator Wait2Seconds()
	{
		yield return new WaitForSeconds(2);
		if(gameObject.name.Substring(0, 10) == "VehicleUp1")
						{
							GetComponent<VehicleUp1>().CheckIfFinallyStopped24();
						}
						else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().CheckIfFinallyStopped24();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().CheckIfFinallyStopped24();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().CheckIfFinallyStopped24();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().CheckIfFinallyStopped24(true);
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().CheckIfFinallyStopped24(true);
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().CheckIfFinallyStopped24(true);
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().CheckIfFinallyStopped24(true);
						}
	}
	
	/// <summary>
	/// Starts the two-second resume coroutine by name.
	/// </summary>
	public void Wait2Seconds2F()
	{
		StartCoroutine("Wait2Seconds2");
	}
	
	
	IEnumerator Wait2Seconds2()
	{
		yield return new WaitForSeconds(2);
		// Resumes the same way as Wait1Second2, after two seconds instead of one.
		if(gameObject.name.Substring(0, 10) == "VehicleUp1")
						{
							GetComponent<VehicleUp1>().MovingUpAfterFullStopOnRed12();
						}
						else if(GetComponent<VehicleUp2>() != null)
						{
							GetComponent<VehicleUp2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleDown1>() != null)
						{
							GetComponent<VehicleDown1>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleDown2>() != null)
						{
							GetComponent<VehicleDown2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleLeft2>() != null)
						{
							GetComponent<VehicleLeft2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleLeft1>() != null)
						{
							GetComponent<VehicleLeft1>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleRight2>() != null)
						{
							GetComponent<VehicleRight2>().MovingUpAfterFullStopOnRed12();
						} else if(GetComponent<VehicleRight1>() != null)
						{
							GetComponent<VehicleRight1>().MovingUpAfterFullStopOnRed12();
						}
	}
		
	


	/// <summary>
	/// Starts a randomly delayed spawn request for the second up lane.
	/// </summary>
	public void WaitRandomSecondVeh2UpF()
	{
		StartCoroutine("WaitRandomSecondVeh2Up");
	}
	
	/// <summary>
	/// The fire-truck flag is checked before the wait and not again after it. createdNext is
	/// checked after the wait, so overlapping calls still request at most one successor.
	/// </summary>
	IEnumerator WaitRandomSecondVeh2Up()
	{
		if (!CFT.FireTruckUp2) {
			// The float overload of Random.Range can return both 0 and 5.
			yield return new WaitForSeconds (Random.Range (0f, 5f));
				if (!createdNext) {
					createdNext = true;
					GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseUP2a ();
					
				}
		}
	}

	/// <summary>
	/// Starts a randomly delayed spawn request for the first up lane.
	/// </summary>
	public void WaitRandomSecondVeh1UpF()
	{
		StartCoroutine("WaitRandomSecondVeh1Up");
	}
	
	/// <summary>
	/// Checks FireTruckUp1, then waits 0–5 seconds and requests the successor only if none was
	/// requested meanwhile.
	/// </summary>
	IEnumerator WaitRandomSecondVeh1Up()
	{
		if (!CFT.FireTruckUp1) {
			yield return new WaitForSeconds (Random.Range (0f, 5f));
			if (!createdNext) {
				createdNext = true;
				GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseUP1a ();
			}
		}
	}


	/// <summary>
	/// createdNext is set before the coroutine starts, so a second call in the same frame starts
	/// nothing.
	/// </summary>
	public void CreateNewV2()
	{
		if (!CFT.FireTruckUp2) {
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh2UpAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// The band comes from carSpeedMultiplyer. For example, 1.8 falls in the 6–11 second range.
	/// </summary>
	IEnumerator CreateVeh2UpAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
		// Even a wait of zero seconds suspends the coroutine, so the spawn request comes on a
		// later frame, not inside this call.
		yield return new WaitForSeconds(wtime);
		// Finds SpawnManager by name on every call. Find returns null if it is missing.
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseUP2a();
	}

	/// <summary>
	/// Same guard as CreateNewV2, using FireTruckUp1 and the first up lane's coroutine.
	/// </summary>
	public void CreateNewV1()
	{
		if (!CFT.FireTruckUp1) {
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh1UpAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// Ends by asking SpawnManager for the first up lane's successor.
	/// </summary>
	IEnumerator CreateVeh1UpAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
		yield return new WaitForSeconds(wtime);
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseUP1a();
    }
	
	/// <summary>
	/// Same guard for the second down lane, checked against FireTruckDown2.
	/// </summary>
	public void CreateNewVD2()
	{
		if (!CFT.FireTruckDown2) {
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh2DownAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// Ends by requesting the second down lane's successor.
	/// </summary>
	IEnumerator CreateVeh2DownAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
		yield return new WaitForSeconds(wtime);
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseDown2a();
	}
	
	/// <summary>
	/// Same guard for the first down lane, checked against FireTruckDown1.
	/// </summary>
	public void CreateNewVD1()
	{
		if (!CFT.FireTruckDown1) {
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh1DownAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// Ends by requesting the first down lane's successor.
	/// </summary>
	IEnumerator CreateVeh1DownAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
		yield return new WaitForSeconds(wtime);
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseDown1a();
	}
	
	/// <summary>
	/// Checks FireTruckRight1 and starts CreateVeh1RightAfterWaiting, which is defined further down
	/// and calls ChooseRight1a.
	/// </summary>
	public void CreateNewVR1()
	{
		if (!CFT.FireTruckRight1) {
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh1RightAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// Started by CreateNewVR2. It ends with the request for the second right lane.
	/// </summary>
	IEnumerator CreateVeh2RightAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
		yield return new WaitForSeconds(wtime);
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseRight2a();
	}
	
	/// <summary>
	/// Same guard for the second left lane, checked against FireTruckLeft2.
	/// </summary>
	public void CreateNewVL2()
	{
		if (!CFT.FireTruckLeft2) {
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh2LeftAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// Ends by requesting the second left lane's successor.
	/// </summary>
	IEnumerator CreateVeh2LeftAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
		yield return new WaitForSeconds(wtime);
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseLeft2a();
	}
	
	/// <summary>
	/// Same guard for the first left lane, checked against FireTruckLeft1.
	/// </summary>
	public void CreateNewVL1()
	{
		if(!CFT.FireTruckLeft1)
		{
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh1LeftAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// Ends by requesting the first left lane's successor.
	/// </summary>
	IEnumerator CreateVeh1LeftAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
		yield return new WaitForSeconds(wtime);
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseLeft1a();
	}

	/// <summary>
	/// Checks FireTruckRight2 and starts CreateVeh2RightAfterWaiting, which is defined above next
	/// to CreateNewVR1.
	/// </summary>
	public void CreateNewVR2()
	{
		if(!CFT.FireTruckRight2)
		{
			if (!createdNext) {
				createdNext = true;
				StartCoroutine ("CreateVeh2RightAfterWaiting");
			}
		}
	}
	
	/// <summary>
	/// Started by CreateNewVR1. It ends with the request for the first right lane.
	/// </summary>
	IEnumerator CreateVeh1RightAfterWaiting()
	{
		float wtime;
		if (carSpeedMultiplyer < 1.5f) {
			wtime = Random.Range (10f, 15f);
		} else if (carSpeedMultiplyer < 1.75f) {
			wtime = Random.Range (8f, 13f);
		} else if (carSpeedMultiplyer < 2f) {
			wtime = Random.Range (6f, 11f);
		} else if (carSpeedMultiplyer < 2.25f) {
			wtime = Random.Range (4f, 9f);
		} else if (carSpeedMultiplyer < 2.5f) {
			wtime = Random.Range (2f, 6f);
		} else {
			wtime = 0.1f;
		}
		wtime = 0f;
        yield return new WaitForSeconds(wtime);
		GameObject.Find ("SpawnManager").GetComponent<SpawnManager>().ChooseRight1a();
    }


	/// <summary>
	/// Starts a randomly delayed spawn request for the first right lane.
	/// </summary>
	public void WaitRandomSecondVeh1RightF()
	{
		StartCoroutine("WaitRandomSecondVeh1Right");
	}
	
	/// <summary>
	/// Same pattern as the up lanes: checks the flag, waits 0–5 seconds, then requests once through
	/// the createdNext guard.
	/// </summary>
	IEnumerator WaitRandomSecondVeh1Right()
	{
		if (!CFT.FireTruckRight1) {
			yield return new WaitForSeconds (Random.Range (0f, 5f));
				if (!createdNext) {
					createdNext = true;
					GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseRight1a ();
					
				}
		}
	}
	
	/// <summary>
	/// Starts a randomly delayed spawn request for the first left lane.
	/// </summary>
	public void WaitRandomSecondVeh1LeftF()
	{
		StartCoroutine("WaitRandomSecondVeh1Left");
	}
	
	/// <summary>
	/// Checks FireTruckLeft1 only before the wait, then requests ChooseLeft1a if no successor was
	/// requested meanwhile.
	/// </summary>
	IEnumerator WaitRandomSecondVeh1Left()
	{
		if (!CFT.FireTruckLeft1) {
			yield return new WaitForSeconds (Random.Range (0f, 5f));
				if (!createdNext) {
					createdNext = true;
					GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseLeft1a ();
					
				}
		}
	}
	
	/// <summary>
	/// Starts a randomly delayed spawn request for the second right lane.
	/// </summary>
	public void WaitRandomSecondVeh2RightF()
	{
		StartCoroutine("WaitRandomSecondVeh2Right");
	}
	
	/// <summary>
	/// Checks FireTruckRight2, waits 0–5 seconds, then requests ChooseRight2a once.
	/// </summary>
	IEnumerator WaitRandomSecondVeh2Right()
	{
		if (!CFT.FireTruckRight2) {
			yield return new WaitForSeconds (Random.Range (0f, 5f));
				if (!createdNext) {
					createdNext = true;
					GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseRight2a ();
					
				}
		}
	}

	/// <summary>
	/// Starts a randomly delayed spawn request for the second left lane.
	/// </summary>
	public void WaitRandomSecondVeh2LeftF()
	{
		StartCoroutine("WaitRandomSecondVeh2Left");
	}
	
	/// <summary>
	/// Checks FireTruckLeft2, waits 0–5 seconds, then requests ChooseLeft2a once.
	/// </summary>
	IEnumerator WaitRandomSecondVeh2Left()
	{
		if (!CFT.FireTruckLeft2) {
			yield return new WaitForSeconds (Random.Range (0f, 5f));
				if (!createdNext) {
					createdNext = true;
					GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseLeft2a ();
					
				}
		}
	}
	
	/// <summary>
	/// Starts a randomly delayed spawn request for the second down lane.
	/// </summary>
	public void WaitRandomSecondVeh2DownF()
	{
		StartCoroutine("WaitRandomSecondVeh2Down");
	}
	
	/// <summary>
	/// Checks FireTruckDown2, waits 0–5 seconds, then requests ChooseDown2a once.
	/// </summary>
	IEnumerator WaitRandomSecondVeh2Down()
	{
		if (!CFT.FireTruckDown2) {
			yield return new WaitForSeconds (Random.Range (0f, 5f));
				if (!createdNext) {
					createdNext = true;
					GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseDown2a ();
					
				}
		}
	}
	
	/// <summary>
	/// Starts a randomly delayed spawn request for the first down lane.
	/// </summary>
	public void WaitRandomSecondVeh1DownF()
	{
		StartCoroutine("WaitRandomSecondVeh1Down");
	}
	
	/// <summary>
	/// Checks FireTruckDown1, waits 0–5 seconds, then requests ChooseDown1a once.
	/// </summary>
	IEnumerator WaitRandomSecondVeh1Down()
	{
		if (!CFT.FireTruckDown1) {
			yield return new WaitForSeconds (Random.Range (0f, 5f));
				if (!createdNext) {
					createdNext = true;
					GameObject.Find ("SpawnManager").GetComponent<SpawnManager> ().ChooseDown1a ();
					
				}
		}
	}
	
/// <summary>
/// Each of the eight known codes clears createdNext and the matching fire-truck flag on the shared
/// CFT component. That reopens spawning for this vehicle and lifts the block for every vehicle that
/// checks the flag. Any other string, including null, matches nothing and changes nothing.
/// </summary>
public void DisableTruck(string kind)
	{
		if(kind == "UP2")
		{
			createdNext = false;
			CFT.FireTruckUp2 = false;
		} else if(kind == "UP1")
		{
			createdNext = false;
			CFT.FireTruckUp1 = false;
		} else if(kind == "D2")
		{
			createdNext = false;
			CFT.FireTruckDown2 = false;
		} else if(kind == "D1")
		{
			createdNext = false;
			CFT.FireTruckDown1 = false;
		} else if(kind == "L2")
		{
			createdNext = false;
			CFT.FireTruckLeft2 = false;
		} else if(kind == "L1")
		{
			createdNext = false;
			CFT.FireTruckLeft1 = false;
		}else if(kind == "R1")
		{
			createdNext = false;
			CFT.FireTruckRight1 = false;
		}else if(kind == "R2")
		{
			createdNext = false;
			CFT.FireTruckRight2 = false;
		}


	}


}
