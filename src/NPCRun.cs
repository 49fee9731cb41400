/*
 * Walks an NPC along an array of waypoint objects, turning only around Y and advancing with
 * MovePosition. It switches the Animator's locomotion and idle bools as it goes and idles when the
 * array runs out.
 */
using UnityEngine;

public class NPCRun : MonoBehaviour {

	public GameObject[] wayPoints;
	int wayPointIndex;
	Transform NPCTransform;
	Rigidbody NPCRigidBody;
	float moveSpeed;
	Transform playerTransform;
	Animator NPCAnimator;

	// Use this for initialization
	void Start ()
	{
		wayPointIndex = 0;
		NPCTransform = transform;
		NPCRigidBody = GetComponent<Rigidbody>();
		NPCAnimator = GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void NavigateThroughWayPoints()
	{
		NPCAnimator.SetBool("IsLocomotion", true);
		NPCAnimator.SetBool("IsIdle", false);
		
		if (wayPoints.Length != wayPointIndex)
		{
			NPCTransform.LookAt(wayPoints[wayPointIndex].transform);
			NPCTransform.eulerAngles = new Vector3(0, NPCTransform.eulerAngles.y, 0);
			NPCRigidBody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * moveSpeed);
		}
		
		if (wayPoints.Length == wayPointIndex)
		{
			NPCAnimator.SetBool("IsIdle", true);
			NPCAnimator.SetBool("IsLocomotion", false);
		}
		
		// Advances within 1 unit of the current waypoint; the length check keeps the index in
		// range.
		if (wayPointIndex != wayPoints.Length && Vector3.Distance(NPCTransform.position, wayPoints[wayPointIndex].transform.position) < 1f)
		{
			wayPointIndex++;
		}
	}
}
