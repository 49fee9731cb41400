/*
 * Plays the child particle systems as camera flashes outside the stadium and stops them inside,
 * following Triggers' stadium enter and exit events. Each switch enables only the collider for the
 * next expected crossing. Awake also matches whatever state Variables.locationstatus already
 * holds.
 */
using UnityEngine;

public class CameraFlashController : MonoBehaviour 
{
	[SerializeField]
	private Collider entryCollider;

	[SerializeField]
	private Collider exitCollider;

	private ParticleSystem [] cameraFlashes;

	private void Awake()
	{
		Triggers.OnStadiumEnter += StartCameraFlash;
		Triggers.OnStadiumExit += StopCameraFlash;

		cameraFlashes = GetComponentsInChildren<ParticleSystem> ();

		if(Variables.locationstatus.Equals (Variables.LocationStatus.INSIDE_STADIUM))
		{
			StopCameraFlash();
		}
		else if(Variables.locationstatus.Equals (Variables.LocationStatus.OUTSIDE_STADIUM))
		{
			StartCameraFlash();
		}
	}

	private void OnDestroy()
	{
		// Unsubscribing keeps the static events from calling this component after it is destroyed.
		Triggers.OnStadiumEnter -= StartCameraFlash;
		Triggers.OnStadiumExit -= StopCameraFlash;
	}

	private void StartCameraFlash()
	{
		for(int index=0; index<cameraFlashes.Length; index++)
		{
			cameraFlashes[index].Play();
		}

		entryCollider.enabled = false;
		exitCollider.enabled = true;
	}

	private void StopCameraFlash()
	{
		for(int index=0; index<cameraFlashes.Length; index++)
		{
			cameraFlashes[index].Stop();
		}

		entryCollider.enabled = true;
		exitCollider.enabled = false;
	}

}
