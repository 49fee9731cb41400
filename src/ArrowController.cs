/*
 * Points this object at whichever object tagged "Hud" is nearest the player.
 * EnableHintArrow(List<int>) scans every such object once to pick that target. LateUpdate then
 * turns the object to face it each frame, and nothing turns until a target has been chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowController : MonoBehaviour {
	
	private GameObject arrow;
	private GameObject currTarget; //get the item that is closest to player
	private GameObject player;
	private Rigidbody[] animals;
	private	Dictionary<int, string> targets;

	private void Start () {
		arrow = gameObject;
		animals = FindObjectsOfType<Rigidbody>();
		player = GameObject.FindWithTag ("Player");
		targets = new Dictionary<int, string>();
		populateObjectiveDictionary();
	}
	
	private void LateUpdate () {
		if (arrow != null && currTarget != null) {
			arrow.transform.LookAt (currTarget.transform.position);
		}
	}
	
	
	public void EnableHintArrow(List<int> objectives) 
	{
		// The starting value caps the search, so a Hud object 1000 units or more away is never
		// picked. If none is closer, currTarget keeps the target from an earlier call.
		float shortestDistance = 1000f; //some arbitrary large number
		GameObject[] spots = GameObject.FindGameObjectsWithTag("Hud");
			
		for(int i = 0; i < spots.Length; ++i) {

			if(!player) {
				player = GameObject.FindWithTag ("Player");
			}

			float distanceFromPlayer = Vector3.Distance(player.transform.position, spots[i].transform.position);
			if(distanceFromPlayer < shortestDistance) {
				currTarget = spots[i];
				shortestDistance = distanceFromPlayer;
			}
		}
	}

	public void UpdateArrowTarget() {
	}
	
	public void EnableHintArrow() {
	}
	
	private void populateObjectiveDictionary() {
	}
	
	private string getObjectiveName(int key) {
		return targets[key];
	}
}
