using UnityEngine;

public class ChallengeManagerInterface : SingletonForScripts<ChallengeManagerInterface>
{
	public void registerForChallenge (GameObject obj) {
	}
}
