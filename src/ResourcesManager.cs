/// <summary>
/// Loads the game's resources at start. The code names nothing that it loads, so loading is done at
/// once; each listener is told once.
/// </summary>
public class ResourcesManager
{
	public static ResourcesManager instance = new ResourcesManager();

	public delegate void ResourcesLoaded();
	public static event ResourcesLoaded OnResourcesLoaded;

	public void StartLoad()
	{
		ResourcesLoaded loaded = OnResourcesLoaded;
		OnResourcesLoaded = null;
		if (loaded != null)
			loaded();
	}
}
