using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gets the game's art by name. The code names no server, so it comes from Resources; a resource
/// stays loaded, and is handed out again, until it is unloaded.
/// </summary>
public class ResourcesDownloader
{
	static Dictionary<string, UnityEngine.Object> m_loaded = new Dictionary<string, UnityEngine.Object>();

	public static void Download(string name, EResourceType type, EventHandler on_loaded)
	{
		UnityEngine.Object resource;
		if (!m_loaded.TryGetValue(name, out resource))
		{
			resource = Resources.Load(name, typeof(Texture2D));
			m_loaded[name] = resource;
		}
		on_loaded(resource, EventArgs.Empty);
	}

	public static void Unload(string name, EResourceType type)
	{
		m_loaded.Remove(name);
	}
}
