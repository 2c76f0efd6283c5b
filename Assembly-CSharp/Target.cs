using UnityEngine;
using System.Collections;
/// <summary>
/// Runs as a coroutine on trigger, so the jump can wait a frame after the burst.
/// </summary>
public class Target : MonoBehaviour {
	
	/* VARIABLES */
	
	
	/* PUBLIC */
	
	public ParticleSystem hitEffect;
	/// <summary>
	/// Random.Range on floats includes both ends, so the target can land exactly on these bounds.
	/// </summary>
	public float minX = -5.0f; //The minimum X position for the target
	public float maxX = 8.0f; //The maximum X position for the target
	public float minY = -4.0f; //The minimum Y position for the target
	public float maxY = 4.0f; //The maximum Y position for the target
	/* FUNCTIONS */
	
	IEnumerator OnTriggerEnter () {
		//Adjust the position of the particle effect
		hitEffect.transform.position = transform.position;
		
		//Give it a random color
		hitEffect.startColor = new Color (Random.Range (0.0f, 1.0f), Random.Range (0.0f, 1.0f), Random.Range (0.0f, 1.0f));
		
		//Play the hit effect particle
		hitEffect.Emit (30);
		
		// Move the target one frame after the burst.
		yield return null;
		
		//Set the new position of the target with a random x and y axis
		Vector3 pos = new Vector3 (
			Random.Range(minX, maxX),
			Random.Range(minY, maxY),
			0.0f
		);
		
		//Set the position
		transform.position = pos;
	}
}
