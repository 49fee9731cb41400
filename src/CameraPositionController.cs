/*
 * Moves "EmptyBody", the player's camera anchor child, between its default local pose and one of
 * three preset poses read from other children of the player in Start. Each Set method stores a
 * preset as the current target and starts ZoomIn, which blends from the default pose toward it.
 * ResetCamera blends from the current preset back to the default. Start must run before any of
 * these calls, because the poses are captured there.
 */
using UnityEngine;
using System.Collections;

public class CameraPositionController : SingletonForScripts<CameraPositionController>
{

	private const string originalCamera = "EmptyBody";
	private const string closeUpCamera = "CloseUp";
	private const string overTheShoulder = "OverTheShoulder";
	private const string birdsEye = "BirdsEye";


	private SmoothFollow smoothFollow;
	private Transform player;
	private Transform emptyBody;
	private Vector3 defaultCameraPos;
	private Quaternion defaultCameraRot;
	private Vector3 closeUpCameraPos;
	private Quaternion closeUpCameraRot;
	private Vector3 overtheShoulderPos;
	private Quaternion overtheShoulderRot;
	private Vector3 birdsEyePos;
	private Quaternion birdsEyeRot;
	private Vector3 currentPosition;
	private Quaternion currentRotation;

	private void Start()
	{
		smoothFollow = Camera.main.GetComponent<SmoothFollow>();

		player = GameObject.FindWithTag ("Player").transform;
		emptyBody = player.FindChild (originalCamera);

		defaultCameraPos = emptyBody.localPosition;
		defaultCameraRot = emptyBody.localRotation;

		closeUpCameraPos = player.FindChild (closeUpCamera).localPosition;
		closeUpCameraRot = player.FindChild (closeUpCamera).localRotation;


		overtheShoulderPos = player.FindChild (overTheShoulder).localPosition;
		overtheShoulderRot = player.FindChild (overTheShoulder).localRotation;

		birdsEyePos = player.FindChild (birdsEye).localPosition;
		birdsEyeRot = player.FindChild (birdsEye).localRotation;
	}

	public void SetBullFighterCloseUpCamera()
	{
		currentPosition = closeUpCameraPos;
		currentRotation = closeUpCameraRot;
		StartCoroutine (ZoomIn ());
	}

	public void SetOverTheShoulderCamera()
	{
		currentPosition = overtheShoulderPos;
		currentRotation = overtheShoulderRot;
		StartCoroutine (ZoomIn ());
	}

	public void LevelCompleteCamera()
	{
		currentPosition = birdsEyePos;
		currentRotation = birdsEyeRot;
		StartCoroutine (ZoomIn ());
	}
	
	public void ResetCamera()
	{
		StartCoroutine (ZoomOut ());
	}
	
	IEnumerator ZoomIn()
	{
		float lerpRatio = 0f;

		while (lerpRatio < 1f) 
		{	
			// The ratio grows by the fixed timestep once per rendered frame. With a 0.02 s fixed
			// step the blend takes 50 frames; a last step past 1 is clamped by both Lerp calls.
			lerpRatio += (Time.fixedDeltaTime*1f);
			emptyBody.localPosition = Vector3.Lerp(defaultCameraPos,currentPosition, lerpRatio);
			emptyBody.localRotation = Quaternion.Lerp(defaultCameraRot,currentRotation, lerpRatio);
			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator ZoomOut()
	{
		float lerpRatio = 1f;
		
		while (lerpRatio > 0f)
		{	
			// Counting down from 1 mirrors ZoomIn frame for frame and ends on the default pose,
			// since Lerp clamps a ratio below 0.
			lerpRatio -= (Time.fixedDeltaTime*1f);
			emptyBody.localPosition = Vector3.Lerp(defaultCameraPos,currentPosition, lerpRatio);
			emptyBody.localRotation = Quaternion.Lerp(defaultCameraRot,currentRotation, lerpRatio);
			yield return new WaitForEndOfFrame();
		}
	}

}
