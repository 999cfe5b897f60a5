// The start: does the host's part only. It builds the scene objects that Unity would load (the
// World object with its spinner, the Localization object, the ScreenManager with a window prefab),
// runs frames, and prints what the game logged and where it got.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

class Program
{
	static void Main()
	{
		new GameObject("Localization").AddComponent<Localization>();

		GameObject help = new GameObject("Window_Help");
		help.SetActive(false);
		help.AddComponent<Window_Help>();

		GameObject screens = new GameObject("ScreenManager");
		screens.SetActive(false);
		screens.AddComponent<ScreenManager>().windows = new WindowBase[] { help.GetComponent<Window_Help>() };
		screens.SetActive(true);

		GameObject world = new GameObject("World");
		world.SetActive(false);
		World game = world.AddComponent<World>();
		game.spinner = new GameObject("Spinner").transform;
		game.spinner.parent = world.transform;
		world.SetActive(true);
		Engine.Run(1f);

		Console.WriteLine("player: " + World.player.GetType().Name);
		Console.WriteLine("price list: " + World.priceManager.prices.Count + " products");
		Console.WriteLine("screen loaded: " + Application.loadedLevelName);
		Console.WriteLine("timers on World: " + (world.GetComponent<TimerManager>() != null));
		foreach (string name in new[] { "OpenIAB", "OpenIABEventManager", "CustomAdDownloader", "GoogleAds" })
			Console.WriteLine(name + " object: " + (GameObject.Find(name) != null));
		Console.WriteLine("AppLovin started: " + AppLovin.initialized + ", key from config: " + AppLovin.sdkKey);
		Console.WriteLine("rotation: landscape left " + Screen.autorotateToLandscapeLeft + ", landscape right " + Screen.autorotateToLandscapeRight
			+ ", portrait " + Screen.autorotateToPortrait + ", upside down " + Screen.autorotateToPortraitUpsideDown);
		Console.WriteLine("never sleep: " + (Screen.sleepTimeout == SleepTimeout.NeverSleep));

		WindowBase window = ScreenManager.ShowWindow(EGameWindow.wnd_help, null);
		Engine.Run(0.5f);
		Console.WriteLine("help window open: " + (window != null) + ", banner shown: " + BannerView.last.shown);
		window.SendMessage("OnBack");
		Engine.Run(0.1f);
		Console.WriteLine("help window closed: " + (window == null) + ", banner shown: " + BannerView.last.shown);
	}
}
