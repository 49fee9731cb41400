/*
 * Spins this object each frame by RotationAmount, read as degrees per second on each axis.
 */
using UnityEngine;

public class RotateBehaviour : MonoBehaviour 
{
	public Vector3 RotationAmount;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Rotate(RotationAmount * Time.deltaTime);
	}
}
