/*
 * Moves this object toward the children of PointsParent one at a time, in hierarchy order, at 10
 * units per second while StopCar is false. Each time it enters a Waypoint-tagged trigger, index
 * moves to the next point, and after the last point StopCar is set. When it collides with the
 * Player, it spawns the loaded fire effect as a child, pushes its Rigidbody up and along the
 * player's facing, and vibrates the device.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
	GameObject[] Points;
	public GameObject PointsParent;

	Vector3 TargetPosition;

	[HideInInspector]
	public bool StopCar;

	GameObject playerObject;
	Transform playerTransform;

	GameObject carObject;
	GameObject carEffect;
	Transform carTransform;

	public int index;

	GameObject carEffectObject;

	void Awake ()
	{
		GetPoints ();
		// The target keeps the car's own height, so movement stays level. index must already be a
		// valid child index when Awake runs.
		TargetPosition = new Vector3 (Points [index].transform.position.x, transform.position.y, Points [index].transform.position.z);

	}

	void GetPoints ()
	{
		Points = new GameObject[PointsParent.transform.childCount];
		for (int i = 0; i < PointsParent.transform.childCount; i++) {
			Points [i] = PointsParent.transform.GetChild (i).gameObject;
		}
	}

	void Start ()
	{
		carEffect = Resources.Load ("Effects/Fire2") as GameObject;
	}

	void Update ()
	{
		if (!StopCar) {
			transform.position = Vector3.MoveTowards (transform.position, TargetPosition, Time.deltaTime * 10);
		}
	}

	void AssignTarget ()
	{
		index++;
		if (index >= (Points.Length)) {
			StopCar = true;
		}
		if (index < Points.Length) {
			TargetPosition = new Vector3 (Points [index].transform.position.x, transform.position.y, Points [index].transform.position.z);
		}

	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.CompareTag ("Waypoint")) {
			AssignTarget ();
		}
	}

	void OnCollisionEnter (Collision collide)
	{
		if (collide.gameObject.CompareTag ("Player")) {
			carObject = gameObject;
			carTransform = carObject.transform;

			playerObject = collide.gameObject;
			playerTransform = playerObject.transform;

			carEffectObject = Instantiate (carEffect) as GameObject;
			carEffectObject.transform.position = carObject.transform.position;
			carEffectObject.transform.parent = carObject.transform;
			carObject.GetComponent<Rigidbody> ().AddForce (carTransform.up * 180f + playerTransform.forward * 120f);
			Handheld.Vibrate ();
		}
	}
}
