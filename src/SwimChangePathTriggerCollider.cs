/*
 * Child trigger that makes the parent StartSwimming pick a new path when the player enters, unless
 * the parent's own trigger already holds the player.
 */
using UnityEngine;

public class SwimChangePathTriggerCollider : MonoBehaviour
{
	[HideInInspector]
	public StartSwimming obj;
	void Start ()
	{
		obj = GetComponentInParent<StartSwimming> ();

	}

	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider Collide)
	{
		
		if (Collide.CompareTag ("Player") && !obj.DontRunChildTrigger)
		{

			obj.GenrateRandomPath ();
		}
	}
}
