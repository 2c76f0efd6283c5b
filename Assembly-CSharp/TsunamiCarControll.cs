/*
 * Sets a car's velocity on collision: "Push"-tagged objects other than "CubePush" launch it
 * diagonally, "Water" stops its iTween named after the object and frees its rigidbody, and
 * "CubePush" sends it along z or x.
 */
using UnityEngine;

public class TsunamiCarControll : MonoBehaviour {

	private float pushPower = 20f;
	private Vector3 pushDir = Vector3.zero;
	private Vector3 pushDir2 = Vector3.zero;

	// Use this for initialization
	private void Start () {

		// Fixed at start: x is -20, z is 20, and y is a random rise from 0 to 10.
		pushDir = new Vector3(-1*pushPower, Random.Range(0f, 10f), 1*pushPower);
	}
	
	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Push" && col.gameObject.name != "CubePush")
        {
			collider.attachedRigidbody.velocity = pushDir;
		}

		if(col.gameObject.tag=="Water")
		{
			iTween.StopByName(gameObject.name);
			gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			gameObject.rigidbody.isKinematic = false;
			// Since pushPower/10 is 2, this is half the launch vector, about (-10, 0–5, 10).
			collider.attachedRigidbody.velocity = pushDir/(pushPower/10f);
		}
		if (col.gameObject.tag == "Push" && col.gameObject.name == "CubePush")
        {
			// Beyond z 9.5 the car goes +z at 60; otherwise -x at 60, each with a new random rise.
			if(transform.position.z>9.5f)
			{
				pushDir2 = new Vector3(0, Random.Range(0f, 10f), 3*pushPower);
                collider.attachedRigidbody.velocity = pushDir2;
            }
            else
            {
                pushDir2 = new Vector3(-3*pushPower, Random.Range(0f, 10f), 0);
                collider.attachedRigidbody.velocity = pushDir2;
            }
		}
	}
}
