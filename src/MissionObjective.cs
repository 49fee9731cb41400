/*
 * Logs an error-level message on start and then another one second later through a delayed Invoke.
 */
using UnityEngine;
public class MissionObjective : MonoBehaviour
{
	private void Start(){
		Debug.LogError("here");
		Invoke ("instantiateMissionObjective", 1f);
	}

	private void instantiateMissionObjective(){
		Debug.LogError("MissionTypeWriter");
	}
}
