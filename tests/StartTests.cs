/*
 * Checks what starting the World sets up: the player, the price manager, the lobby level, the
 * timer, billing and ad objects, and screen settings. It also covers the World's static helpers
 * for bonus games and the spinner, the config strings and the frame counter.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void WorldStartsTheGame()
	{
		Assert.IsType<PlayerMobile>(World.player);
		Assert.NotNull(World.priceManager);
		Assert.Equal("lobby", Application.loadedLevelName);
		Assert.NotNull(world.GetComponent<TimerManager>());
		// These objects are found by name, so the World must create them under exactly these
		// names.
		Assert.NotNull(GameObject.Find("OpenIAB").GetComponent<OpenIABSlots>());
		Assert.NotNull(GameObject.Find("OpenIABEventManager").GetComponent<OpenIABEventManager>());
		Assert.NotNull(GameObject.Find("CustomAdDownloader").GetComponent<CustomAdDownloader>());
		Assert.NotNull(GameObject.Find("GoogleAds").GetComponent<GoogleAdsHandler>());
		Assert.True(AppLovin.initialized);
		Assert.Equal("applovin-sdk-key-placeholder", AppLovin.sdkKey);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

		Screen.autorotateToPortrait = true;
		Screen.autorotateToLandscapeLeft = false;
		// After resuming, only the landscape autorotations are on, whatever they were before.
		world.SendMessage("OnApplicationPause", false);
		Assert.False(Screen.autorotateToPortrait);
		Assert.False(Screen.autorotateToPortraitUpsideDown);
		Assert.True(Screen.autorotateToLandscapeLeft);
		Assert.True(Screen.autorotateToLandscapeRight);
	}

	[Fact]
	public void ConfigReadsItsStringsInOrder()
	{
		GameConfData conf = GameConfData.Instance;
		Assert.Equal("Slots", conf.m_AppName);
		Assert.Equal("1.0", conf.m_BundleVersion);
		// m_VersionCode is read as an int, while m_ExtraLabelShift stays the string "0".
		Assert.Equal(1, conf.m_VersionCode);
		Assert.Equal("public-key-placeholder", conf.m_Public_key);
		Assert.Equal("applovin-sdk-key-placeholder", conf.m_AppLovinKey);
		Assert.Equal("admob-interstitial-placeholder", conf.m_AndroidAdMobInter);
		Assert.Equal("0", conf.m_ExtraLabelShift);
	}

	[Fact]
	public void BonusGamesAlternateAndTheSpinnerTurnsOnAndOff()
	{
		EGameWindow first = World.GetRandomGame();
		Assert.Contains(first, new[] { EGameWindow.wnd_bonus_game_card, EGameWindow.wnd_bonus_game_box });
		// The two games alternate: the second call differs from the first, and the third repeats
		// the first.
		Assert.NotEqual(first, World.GetRandomGame());
		Assert.Equal(first, World.GetRandomGame());

		World.HideSpinner();
		Assert.False(World.instance.spinner.gameObject.activeSelf);
		World.ShowSpinner();
		Assert.True(World.instance.spinner.gameObject.activeSelf);
	}

	[Fact]
	public void FrameCounterShowsTheFrameRate()
	{
		FPSCounter counter = new GameObject("FPS").AddComponent<FPSCounter>();
		counter.label = Child<UILabel>(counter.gameObject, "Label");
		// Two seconds of frames must read as exactly 30 frames a second, shown with two decimals.
		Engine.Run(2f);
		Assert.Equal("30.00", counter.label.text);
	}
}
