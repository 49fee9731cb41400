/*
 * Every frame, turns this object to face the MainCamera-tagged object, which replaces any Target
 * set before Start.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour 
{
	public Transform Target;
	void Start () 
	{
		Target = GameObject.FindWithTag("MainCamera").transform;
	}
	
	void Update () 
	{
		if(Target != null)
			transform.LookAt(Target);
	}
}
