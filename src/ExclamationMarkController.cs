/*
 * Spins its object about local Y at 20 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class ExclamationMarkController : MonoBehaviour 
{
	private Transform exclamationTransform;
	private float rotateSpeed;

	private void Awake()
	{
		exclamationTransform = transform;
		rotateSpeed = 20f;
	}
	
	private void LateUpdate()
	{
		exclamationTransform.Rotate(0f, rotateSpeed*Time.deltaTime, 0f);
	}
}
