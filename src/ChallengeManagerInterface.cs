using UnityEngine;

public class ChallengeManagerInterface : SingletonForScripts<ChallengeManagerInterface>
{
	// A challenge's target is named by its objective: reaching it is that objective done.
	public void registerForChallenge (GameObject obj) {
		int objectiveID;
		// Objects whose names are not integers are silently ignored.
		if (int.TryParse (obj.name, out objectiveID)) {
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge (objectiveID);
		}
	}
}
