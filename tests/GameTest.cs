using System.Collections.Generic;
using OnePF;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with the game started as the host starts it, a ScreenManager
/// in the scene, and a last bet of 5 on 20 lines.
/// </summary>
public abstract class GameTest
{
	protected GameObject world;
	protected ScreenManager screens;

	protected GameTest()
	{
		Engine.Reset();
		OpenIAB.SetPaid(false);
		AppLovin.initialized = false;
		Application.loadedLevelName = string.Empty;
		world = new GameObject("World");
		world.SetActive(false);
		World game = world.AddComponent<World>();
		game.spinner = Child<Transform>(world, "Spinner");
		world.SetActive(true);
		screens = new GameObject("ScreenManager").AddComponent<ScreenManager>();
		screens.windows = new WindowBase[0];
		Engine.Step(1f / 30f);
		World.player.last_bet = 5;
		World.player.last_bet_lines = 20;
	}

	/// <summary>A new child object of parent with a T on it (for a Transform, its own).</summary>
	protected static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>An inactive window prefab, handed to the ScreenManager as the inspector would.</summary>
	protected T Prefab<T>() where T : WindowBase
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T window = go.AddComponent<T>();
		List<WindowBase> windows = new List<WindowBase>(screens.windows);
		windows.Add(window);
		screens.windows = windows.ToArray();
		return window;
	}
}
