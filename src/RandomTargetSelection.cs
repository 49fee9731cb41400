/*
 * Sends its NPC toward a random point from Refrences.RunningPoints by storing it in the AIRig's
 * working memory as TargetRun. It picks again once within 5 units of that point. Its own trigger
 * sets DontRunChildTrigger while the player is inside.
 */
using UnityEngine;
using RAIN.Core;

public class RandomTargetSelection : MonoBehaviour
{

	public bool CheckPath;
	AIRig ai;
	int RandomNumber;
	Refrences Data;

	[HideInInspector]
	public bool DontRunChildTrigger;
	Rigidbody BodyRigid;
	float timerToChangePath;
	void Awake ()
	{

		timerToChangePath = 5;
		Data = GameObject.FindObjectOfType<Refrences> ();
		BodyRigid = GetComponent<Rigidbody> ();
		ai = gameObject.GetComponentInChildren<AIRig> ();
	}

	void Start ()
	{
		// Start runs after every Awake, so Refrences has already filled RunningPoints.
		GenerateRandomNumber ();
		timerToChangePath = Random.Range (5, 8);
	}

	void Update ()
	{
		if (Vector3.Distance (transform.position, Data.RunningPoints [RandomNumber].transform.position) < 5)
		{
			GenerateRandomNumber ();
		}
	}


	public void GenerateRandomNumber ()
	{
		// Random.Range on ints excludes the maximum, so 4 points give indices 0 to 3;
		// RunningPoints must not be empty.
		RandomNumber = Random.Range (0, Data.RunningPoints.Length);

		// Without a rig the index still changes, so Update keeps measuring against the new point
		// even though no AI is told.
		if (ai)
		{
			ai.AI.WorkingMemory.SetItem<GameObject> ("TargetRun", Data.RunningPoints [RandomNumber]);
		}
	}

	void OnTriggerEnter (Collider Collide)
	{

		if (Collide.CompareTag ("Player"))
		{

			DontRunChildTrigger = true;

		}
	}
	void OnTriggerExit (Collider Collide)
	{
		if (Collide.CompareTag ("Player"))
		{

			DontRunChildTrigger = false;
		}
	}
}
