using UnityEngine;

/// <summary>
/// Opens the game's windows from their prefabs and loads its screens.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public static ScreenManager instance = null;

	/// <summary>
	/// The window prefabs, as the inspector sets them.
	/// </summary>
	public WindowBase[] windows;

	void Awake()
	{
		instance = this;
	}

	public static WindowBase ShowWindow(EGameWindow window_type, object init_params)
	{
		foreach (WindowBase prefab in instance.windows)
		{
			if (prefab.GetWindowType() != window_type)
				continue;
			WindowBase window = (WindowBase)Instantiate(prefab);
			window.gameObject.SetActive(true);
			window.OnWindowShow();
			window.Init(init_params);
			return window;
		}
		return null;
	}

	public static void load_screen(EScreen screen)
	{
		Application.LoadLevel(screen.ToString());
	}
}
