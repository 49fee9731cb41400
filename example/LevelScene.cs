// The level scene (Constants.SCENE_EPISODE1) and its Resources prefabs, built as the editor would
// have saved them.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	void RegisterLevelScene()
	{
		Engine.RegisterScene(Constants.SCENE_EPISODE1, BuildLevelScene);
	}

	static void BuildLevelScene()
	{
	}
}
