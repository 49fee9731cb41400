using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour 
{

	void Update () 
	{
		if(Camera.current == null)
			return;

		// Uses its own y, so the object only turns around the vertical axis.
		transform.LookAt(new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
	}
}
