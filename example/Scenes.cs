// The host's registry of scenes and Resources paths.
public partial class Host
{
	void RegisterScenes()
	{
		RegisterMenuScene();
		RegisterLevelScene();
	}

	void RegisterResources() { }
}
