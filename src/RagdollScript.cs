/*
 * Keeps all child rigidbodies kinematic from Start. On a Space press it hands them to the physics
 * and disables the Animator, turning the model into a ragdoll.
 */
using UnityEngine;

public class RagdollScript : MonoBehaviour
{
	void SetKinematic(bool newValue)
	{
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();

		foreach (Rigidbody rb in bodies)
		{
			rb.isKinematic = newValue;
		}
	}

	void Start ()
	{
		SetKinematic (true);
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Space))
		{
			SetKinematic (false);
			GetComponent<Animator>().enabled = false;
		}
	}
}
