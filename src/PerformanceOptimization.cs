/*
 * Sleeps and wakes one NPC as colliders tagged EnableDisable enter and leave its trigger. Awake
 * caches the AIRig from the children, plus the Animator, the Rigidbody and every MonoBehaviour in
 * the hierarchy. On entry everything is turned on and the body made non-kinematic. On exit
 * everything is turned off and the body made kinematic.
 */
using UnityEngine;
using RAIN.Core;

public class PerformanceOptimization : MonoBehaviour
{

	AIRig rig;
	Animator anim;
	Rigidbody body;
	MonoBehaviour[] mono;
	Animation animate;
	// Use this for initialization
	void Awake ()
	{

		if (GetComponentInChildren<AIRig> ())
		{
			rig = GetComponentInChildren<AIRig> ();
		}
		if (GetComponent<Animator> ())
		{
			anim = GetComponent<Animator> ();
		}
		if (GetComponent<Rigidbody> ())
		{
			body = GetComponent<Rigidbody> ();
		}
		// The list is captured once, so components added later are not toggled; it also contains
		// this component, which EnableScripts skips.
		mono = GetComponentsInChildren<MonoBehaviour> ();


	}
	void EnableScripts (bool val)
	{

		for (int i = 0; i < mono.Length; i++)
		{

			// Both trigger handlers require this component to be enabled, so disabling it here
			// would block the next wake-up.
			if (mono [i].GetType () != typeof(PerformanceOptimization))
			{
				mono [i].enabled = val;
			}
		
		}

	}

	void OnTriggerEnter (Collider col)
	{

		if (col.transform.CompareTag ("EnableDisable") && enabled)
		{

			// The object needs a Rigidbody, because body is used here without a check.
			body.isKinematic = false;

			if (anim)
			{
				anim.enabled = true;
			}
			EnableScripts (true);
			if (rig)
			{
				rig.enabled = true;
			}

		}

	}
	void OnTriggerExit (Collider col)
	{

		if (col.transform.CompareTag ("EnableDisable") && enabled)
		{
			body.isKinematic = true;
			if (anim)
			{
				anim.enabled = false;
			}
			EnableScripts (false);
			if (rig)
			{
				rig.enabled = false;
			}
		}

	}
}
