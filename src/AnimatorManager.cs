/*
 * Switches the Animator on this object or a parent on while its renderer is visible, and off
 * otherwise.
 */
using UnityEngine;

public class AnimatorManager : MonoBehaviour {

	private Animator anim;

	void Awake () {
	anim = GetComponentInParent<Animator>();
	}

	void OnBecameVisible () 
	{
		anim.enabled = true;
	}

	void OnBecameInvisible () 
	{
		anim.enabled = false;
	}
}
