/*
 * Every frame, turns this object toward the main camera at its own height, so it turns only around
 * the vertical and never tilts.
 */
using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour 
{

	void Update () 
	{
		if(Camera.main == null)
			return;

		transform.LookAt(new Vector3(Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
	}
}
