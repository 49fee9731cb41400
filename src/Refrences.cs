/*
 * Scene-wide registry of waypoints and the player. At Awake it copies the children of up to three
 * parent transforms into arrays in sibling order, then detaches them from their parents.
 * RandomTargetSelection and StartSwimming read RunningPoints from here in their own handlers.
 */
using UnityEngine;

public class Refrences : MonoBehaviour {

	[HideInInspector]
	public GameObject Player;
	public Transform RunningPointsParent;
	public Transform AnimalRunningPointsParent;
	public Transform JetSkiMovePointsParent;
	[HideInInspector]
	public GameObject[] RunningPoints;
	[HideInInspector]
	public GameObject[] AnimalRunningPoints;
	[HideInInspector]
	public GameObject[] JetSkiMovePoints;
	
	void Awake () {
		
		// If nothing is tagged Player, Player stays null.
		if (GameObject.FindGameObjectWithTag("Player"))
		{
			Player=GameObject.FindGameObjectWithTag("Player");
		}
		
		// RunningPointsParent must be assigned; only the animal and jet ski parents are null-checked.
		RunningPoints = new GameObject[RunningPointsParent.childCount];


		for (int i = 0; i < RunningPointsParent.childCount; i++)
		{


			RunningPoints[i]=RunningPointsParent.GetChild(i).gameObject;


		}
		// Detaching must come after the copy loop, because childCount drops to 0 once the children
		// are detached; they keep their world positions.
		RunningPointsParent.DetachChildren();

		// The animal and jet ski arrays stay null when their parent is not assigned.
		if(AnimalRunningPointsParent){
            AnimalRunningPoints = new GameObject[AnimalRunningPointsParent.childCount];
		
		for (int i = 0; i < AnimalRunningPointsParent.childCount; i++)
		{

			
				AnimalRunningPoints[i]=AnimalRunningPointsParent.GetChild(i).gameObject;


		}
		AnimalRunningPointsParent.DetachChildren();
		}
		if(JetSkiMovePointsParent){
			JetSkiMovePoints = new GameObject[JetSkiMovePointsParent.childCount];
			for (int i = 0; i < JetSkiMovePointsParent.childCount; i++) JetSkiMovePoints[i]=JetSkiMovePointsParent.GetChild(i).gameObject;
			JetSkiMovePointsParent.DetachChildren();
		}
	}
}
