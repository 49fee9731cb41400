// The level scene's challenge and tutorial objects, and their Resources prefabs.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	static void RegisterChallengeResources()
	{
	}

	static void BuildChallenges(GameObject manager, EventHandler hud)
	{
	}
}
