/*
 * Once canMoveWave is set, the wave moves along its local -x and +z until world x falls below 140,
 * then sinks one unit per second until y is below -5, then reports TsunamiEnds and deactivates
 * itself.
 */
using UnityEngine;

public class TsunamiMovement : MonoBehaviour {

	public static TsunamiMovement instance;
	public bool canMoveWave = false;

	private float tsunamiSpeed = 10;

	// Use this for initialization
	private void Start () 
	{
		instance = GetComponent(typeof (TsunamiMovement)) as TsunamiMovement;
		// Update only runs once the object is active again, so the wave stays still until
		// something reactivates it.
		gameObject.SetActive(false);	
	}
	
	// Update is called once per frame
	private void Update () 
    {

		if(canMoveWave==true)
		{
			if(transform.position.x>=140)
			{
				transform.Translate(-Time.deltaTime*tsunamiSpeed, 0, Time.deltaTime*tsunamiSpeed);
			}
			else
			{
				if(transform.position.y>=-5f)
                {
					transform.Translate(0, -Time.deltaTime*1, 0);
				}
				else
				{
					canMoveWave = false;
					WaitRandomSeconds.instance.TsunamiEnds();
					gameObject.SetActive(false);
				}
			}
		}
	}
}
