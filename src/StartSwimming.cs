/*
 * Drives an NPC between swimming and land movement. Collisions with Water turn on the Swim
 * animation, pick a random RunningPoint as the AI's Target and set UnderAttack. Collisions with
 * Land turn Swim off and set OnLand, after which LateUpdate picks a new target whenever the NPC
 * comes within 2 units. Its trigger sets DontRunChildTrigger while the player is inside, which
 * SwimChangePathTriggerCollider checks.
 */
using UnityEngine;

public class StartSwimming : MonoBehaviour {

	Animator anim;
	Refrences Data;
	int RandomNumber;
	public RAIN.Core.AIRig Rig;
	bool OnLand;
	[HideInInspector]
	public bool DontRunChildTrigger;
	void Awake ()
	{
		
		Data=FindObjectOfType<Refrences>();
		anim=GetComponent<Animator>();
		// Falls back to searching the children when no rig is assigned in the Inspector; later
		// code uses Rig without a check.
		if(!Rig){


		Rig=GetComponentInChildren<RAIN.Core.AIRig>();


		}

	}

	void LateUpdate ()
	{
		
		if(OnLand){


			// A 2-unit radius, tighter than RandomTargetSelection's 5.
			if(Vector3.Distance(transform.position,Data.RunningPoints[RandomNumber].transform.position)<2){


				GenrateRandomPath();

			}

		}

	}

	void OnCollisionEnter (Collision collide)
	{

		if (collide.gameObject.CompareTag ("Water"))
		{

			anim.SetBool ("Swim", true);
			GenrateRandomPath ();
			Rig.AI.WorkingMemory.SetItem<bool> ("UnderAttack", true);
		}
		if (collide.gameObject.CompareTag ("Land"))
		{
			GenrateRandomPath ();
			anim.SetBool ("Swim", false);
			Rig.AI.WorkingMemory.SetItem<bool> ("OnLand", true);
			OnLand = true;
		}


	}

	public void GenrateRandomPath ()
	{
		
		// Indices run from 0 to Length-1; RunningPoints must not be empty.
		RandomNumber=Random.Range(0,Data.RunningPoints.Length);
		Rig.AI.WorkingMemory.SetItem<GameObject>("Target",Data.RunningPoints[RandomNumber]);



	}

	void OnTriggerEnter (Collider Collide)
	{

		if (Collide.CompareTag ("Player"))
		{

			DontRunChildTrigger = true;

		}
	}
	void OnTriggerExit (Collider Collide)
	{
		if (Collide.CompareTag ("Player"))
		{

			DontRunChildTrigger = false;
		}
	}
}
