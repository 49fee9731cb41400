using UnityEngine;

/// <summary>
/// Briefly rocks the object about its Z axis: up for half a second, down for the next half, then
/// back to its start rotation.
/// </summary>
public class ShakeObject : MonoBehaviour
{
	private float rotationFactor;
	private Vector3 upRotation;
	private Vector3 downRotation;
	private Vector3 originalRotation;
	float upLimit;
	float downLimit;
	float rotationSpeed;
	public bool rotateUp;
	public bool rotateDown;
	public bool shake;

	// Use this for initialization
	void Start ()
	{
		//Store the original rotation of object
		originalRotation = transform.eulerAngles;

		//Set the rotation Limits
		//For top limit
		rotationFactor = 8f;
		// Euler Z wraps at 360, so the limits are checked near 360 for upward tilt and near 0 for
		// downward tilt.
		downRotation = new Vector3 (0, 0, rotationFactor);	//for 0 degrees calculation
		upRotation = new Vector3 (0, 0, -rotationFactor);//for 360 degrees
		upLimit = 350;
		downLimit = 10;
		rotationSpeed = 4;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (shake) {
			if (rotateUp) {
				if ((transform.eulerAngles.z > upLimit)		//Condition for upper limit
					&& (transform.eulerAngles.z <= 360)) {
					transform.Rotate (upRotation * Time.deltaTime * rotationSpeed);
				} else {
					// The extra 3 degrees lets the upward pass continue a little after crossing
					// zero.
					if (transform.eulerAngles.z <= downLimit + 3) {			//Change the rotation in the downwards
						transform.Rotate (upRotation * Time.deltaTime * rotationSpeed);
					}
				}
			} else if (rotateDown) {
				if ((transform.eulerAngles.z > upLimit - 3)		//Condition for upper limit
					&& (transform.eulerAngles.z <= 360)) {
					transform.Rotate (downRotation * Time.deltaTime * rotationSpeed);
				} else {
					if (transform.eulerAngles.z <= downLimit) {			//Change the rotation in the downwards
						transform.Rotate (downRotation * Time.deltaTime * rotationSpeed);
					}
				}
			} else {
				// Reached only while shake is true with neither direction set.
				transform.rotation = Quaternion.Euler (originalRotation);
			}
		}
	}

	public void shakeObject ()
	{
		// Ignores calls while a shake is running, so the timers never overlap.
		if (!shake) {
			shake = true;
			rotateUp = true;
			Invoke ("setRotateDown", 0.5f);
			Invoke ("setShakeFalse", 1f);
		}

	}

	void setRotateDown ()
	{
		rotateDown = true;
		rotateUp = false;
	}

	void setShakeFalse ()
	{
		shake = false;
		rotateDown = false;
		rotateUp = false;
		transform.rotation = Quaternion.Euler (originalRotation);
	}
}
