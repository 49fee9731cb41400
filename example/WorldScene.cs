// The level scene's world: camera helpers, the other player, NPCs and wildlife,
// and their Resources prefabs.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	static void RegisterWorldResources()
	{
	}

	static void BuildWorld(GameObject manager, GameObject camera)
	{
	}
}
