// The host's registry of scenes, in the build's order; each registers its own Resources paths.
using UnityEngine;
public partial class Host
{
	void RegisterScenes()
	{
		// The build's first scene, loaded by nothing in the scripts; it puts the menu at index 1 and the
		// level at index 2, which WheelRotate tests.
		Engine.RegisterScene(Constants.SCENE_PLUGINS, () => { });
		RegisterMenuScene();
		RegisterLevelScene();
	}

}
