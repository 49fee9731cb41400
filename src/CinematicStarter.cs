/*
 * Runs a level's opening camera sequence while the game is paused. The main camera flies through
 * areaPreviewWaypoints in order, jumps to levelStartPoint after a 3-second Invoke, and 5 seconds
 * later hands control back to SmoothFollow, resumes the game and raises OnEndOfStartCinematic.
 * LateUpdate drives the stage held in cinematics, and LevelEndCinematic switches to LevelEnd and
 * raises OnStartOfEndCinematic. Both static events are emptied after firing, so listeners must
 * subscribe again.
 */
using UnityEngine;

public class CinematicStarter : MonoBehaviour 
{
	public delegate void CinematicEvent();
	public static event CinematicEvent OnEndOfStartCinematic;
	public static event CinematicEvent OnStartOfEndCinematic;

	private const int acceptableDistance = 1;

	public enum Cinematics
	{
		None,
		AreaPreview,
		LevelStart,
		LevelEnd
	}
	private Cinematics cinematics;

	[SerializeField]
	private Transform [] areaPreviewWaypoints;

	[SerializeField]
	[Range(30,90)]
	private float cameraMoveSpeed = 40f;

	[SerializeField]
	[Range(1,20)]
	private float cameraTurnSpeed = 2f;

	[SerializeField]
	private Transform levelStartPoint;

	private Camera mainCamera;
	private SmoothFollow smoothFollow;
	private int waypointIndex;
	internal int oneTimeDescription;

	private void Awake()
	{
		oneTimeDescription = 0;
		cinematics = Cinematics.AreaPreview;
		waypointIndex = 0;
	}

	private void Start () 
	{
		mainCamera = Camera.main;

		smoothFollow = mainCamera.GetComponent<SmoothFollow>();
		
		smoothFollow.enabled = false;
		
		mainCamera.transform.position = areaPreviewWaypoints[waypointIndex].position;
		mainCamera.transform.rotation = areaPreviewWaypoints[waypointIndex].rotation;

		GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
	}
	
	private void LateUpdate () 
	{
		if(cinematics.Equals(Cinematics.AreaPreview))
		{
			AreaPreviewCinematic();
		}
		else if(cinematics.Equals(Cinematics.LevelStart))
		{
			// Disabling the component stops LateUpdate, so the Invoke is queued only once and the
			// rest runs from Invoke callbacks.
			enabled = false;
			Invoke("LevelStartCinematic", 3f);
		}
		else if(cinematics.Equals(Cinematics.LevelEnd))
		{

		}

	}

	private void AreaPreviewCinematic()
	{
		// A waypoint counts as reached within 1 unit. The camera moves toward it at
		// cameraMoveSpeed units and turns at cameraTurnSpeed degrees per second, and reaching one
		// costs a frame with no movement.
		if(Vector3.Distance (mainCamera.transform.position, areaPreviewWaypoints[waypointIndex].position) < acceptableDistance)
		{	
			waypointIndex++;

			if(waypointIndex >= areaPreviewWaypoints.Length)
			{
				cinematics = Cinematics.LevelStart;
			}
		}
		else
		{
			mainCamera.transform.position  = Vector3.MoveTowards(mainCamera.transform.position, areaPreviewWaypoints[waypointIndex].position, Time.deltaTime * cameraMoveSpeed);
			mainCamera.transform.rotation = Quaternion.RotateTowards(mainCamera.transform.rotation, areaPreviewWaypoints[waypointIndex].rotation, Time.deltaTime * cameraTurnSpeed);
		}
	}

	private void LevelStartCinematic()
	{
		mainCamera.transform.position = levelStartPoint.position;
		mainCamera.transform.rotation = levelStartPoint.rotation;

		Invoke ("EndLevelStartCinematic", 5f);

		// The counter allows only one mission text panel for the life of this component.
		if(oneTimeDescription == 0)
		{
			Instantiate(Resources.Load("uGUIMenus/MissionTypeWriter"));
			oneTimeDescription ++;
		}
	}

	private void EndLevelStartCinematic()
	{
		smoothFollow.enabled = true;

		GameObject.FindWithTag("Manager").GetComponent<PauseResume>().resumeGame();

		if (OnEndOfStartCinematic != null)
		{
			OnEndOfStartCinematic();

			MenuManager.loadingCalled = false;

			OnEndOfStartCinematic = null;
		}
	}

	public void LevelEndCinematic()
	{
		cinematics  = Cinematics.LevelEnd;

		if (OnStartOfEndCinematic != null)
		{
			OnStartOfEndCinematic();
			OnStartOfEndCinematic = null;
		}
	}

	public static void ClearEvents()
	{
		OnEndOfStartCinematic = null;
		OnStartOfEndCinematic = null;
	}

}
