using UnityEngine;

public class RotateEffect : MonoBehaviour 
{
	private Transform particleTransform;
	private int rotationFactor;

	private void Awake()
	{
		particleTransform = transform;

		// Random.Range with ints excludes the upper bound, so this is a 50/50 choice of spin
		// direction.
		if(Random.Range(0,2) == 0)
		{
			rotationFactor = 60;
		}
		else
		{
			rotationFactor = -60;
		}

	}

	private void Update()
	{
		// Spins 60 degrees per second about Z, in either direction.
		particleTransform.Rotate(0f, 0f, rotationFactor*Time.deltaTime);
	}
}
