// The level scene's traffic, breakables, device quality scripts, world effects and developer tools,
// and their Resources prefabs.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	static void RegisterPropsResources()
	{
	}

	static void BuildProps(GameObject manager, GameObject camera)
	{
	}
}
