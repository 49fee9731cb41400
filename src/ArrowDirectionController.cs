/*
 * Shows and aims a hint arrow, an object tagged "AlignedArrow" whose first child's MeshRenderer is
 * the visible part. EnableHintArrow picks a target by the name that Constants.ARROW_TARGETS gives
 * for the current area and challenge, sets Variables.hintActive and shows the mesh. LateUpdate
 * turns the arrow toward that target only while the mesh is shown, and HideArrow clears the flag
 * and hides it. The arrow and player are looked up again when Start has not found them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ArrowDirectionController : MonoBehaviour {
	
	private GameObject arrow;
	private GameObject[] allObjects;
	private SortedDictionary<float, GameObject> targets;
	private GameObject currTarget; //get the item that is closest to player
	private MeshRenderer arrowRend;
	private GameObject player;
	
	void Start () {
		arrow = GameObject.FindWithTag("AlignedArrow");
	
		if (arrow != null) 
		{
			arrowRend = arrow.transform.GetChild (0).gameObject.GetComponent<MeshRenderer> ();
			arrowRend.enabled = false;
		}
		targets = new SortedDictionary<float, GameObject>();
		allObjects = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
		player = GameObject.FindWithTag ("Player");
	}
	
	void LateUpdate () {

		// The arrow null check comes first, so arrowRend is read only once an arrow has been
		// found.
		if (arrow != null && arrowRend.enabled && currTarget != null) 
		{
			arrow.transform.LookAt (currTarget.transform.position);
		}
	}
	
	public void EnableHintArrow() 
	{

		if (arrow == null) 
		{
			arrow = GameObject.FindWithTag("AlignedArrow");
			arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
		}


		if(player == null) {
			player = GameObject.FindWithTag ("Player");
		}

		Variables.hintActive = true;

		allObjects = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];

		if (isFetchingQuest()) 
		{
			// Clearing drops distances from an earlier call; if nothing matches now, currTarget
			// keeps its previous target.
			targets.Clear();
			
			foreach (var obj in allObjects)
			{
				if(obj != null)
				{
					if(obj.name.Equals(Constants.ARROW_TARGETS[Variables.areaID][Variables.selectedChallengeID]))
					{
						// Distance is the key, so First() is the nearest match (matches at 12.5
						// and 4.0 give the one at 4.0), and two matches at exactly the same
						// distance make Add throw.
						targets.Add(Vector3.Distance(player.transform.position, obj.transform.position), obj);
					}
				}
			}
			
			if(targets.Count > 0)
				currTarget = targets.First().Value;
			
		}
		else {

			foreach (var obj in allObjects)
			{
				if(obj != null)
				{

					string objName = Constants.ARROW_TARGETS[Variables.areaID][Variables.selectedChallengeID];
					// Copies made with Instantiate carry the "(Clone)" suffix, so both names
					// match; the first match in FindObjectsOfType order wins.
					string objNameClone = objName + "(Clone)";

					if(obj.name.Equals(objName) || obj.name.Equals (objNameClone))
					{
						currTarget = obj;
						
						break;
					}
					
				}
			}
		}

		arrowRend.enabled = true;
		
	}

	public void HideArrow() {
		if (arrow == null) 
		{
			arrow = GameObject.FindWithTag("AlignedArrow");
			arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
		}

		Variables.hintActive = false;

		arrowRend = arrow.transform.GetChild (0).gameObject.GetComponent<MeshRenderer> ();
		arrowRend.enabled = false;
	}
	
	public void UpdateArrowTarget() {
	}
	
	/// <summary>
	/// True for areas 0 to 3 with challenges 0 to 4, and for area 5 with challenge 4; for example,
	/// area 2 with challenge 3 gives true, and area 4 with challenge 0 gives false.
	/// </summary>
	private bool isFetchingQuest()
	{
		if((Variables.areaID >= 0 && Variables.areaID <= 3 && Variables.selectedChallengeID >= 0 && Variables.selectedChallengeID <= 4) || 
		   (Variables.areaID == 5 && Variables.selectedChallengeID == 4))
		{
			return true;
		}
		
		return false;
	}
}
