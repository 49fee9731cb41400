/*
 * Caches its Rigidbody and the Player's transform, disables itself when no Rigidbody exists, and
 * sets working one second after Start through Invoke by method name.
 */
using UnityEngine;

public class RigidBodyFPSDrop : MonoBehaviour {

	private Rigidbody body;
	private Transform player;

	private bool working;
	// Use this for initialization
	void Start () {
		body = GetComponent<Rigidbody>();
		player = GameObject.FindGameObjectWithTag("Player").transform;

		if (!body)
			GetComponent<RigidBodyFPSDrop>().enabled = false;

		Invoke("setWorking", 1f);

	}

	void FixedUpdate() { 
	}

	private void setWorking()
	{
		working = true;
	}
}
