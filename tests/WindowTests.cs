/*
 * Checks that the banner ad follows a window's opening and closing, that the interstitial waits
 * until it has loaded, and that the level-up window shows the new limits and pays its bonus.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class WindowTests : GameTest
{
	[Fact]
	public void WindowsShowTheBannerWhileOpen()
	{
		Prefab<Window_Help>();
		Prefab<Window_ExtraPresent>();
		foreach (EGameWindow type in new[] { EGameWindow.wnd_help, EGameWindow.wnd_extra_marks_present })
		{
			WindowBase window = ScreenManager.ShowWindow(type, null);
			Assert.Equal(type, window.GetWindowType());
			Assert.True(BannerView.last.shown);
			window.SendMessage("OnBack");
			// One frame lets OnBack finish closing the window before the banner is checked.
			Engine.Step(1f / 30f);
			Assert.True(window == null);
			Assert.False(BannerView.last.shown);
		}
	}

	[Fact]
	public void InterstitialShowsOnceLoaded()
	{
		GoogleAdsHandler.ShowInterstitial();
		Assert.False(InterstitialAd.last.shown);
		// The ad is not shown at once; by 0.2 s it has loaded and been shown.
		Engine.Run(0.2f);
		Assert.True(InterstitialAd.last.shown);
	}

	[Theory]
	[InlineData(2, "Now up to 9 lines and a bet of up to 10. Raise your bet for bigger wins!", "+500 coins")]
	[InlineData(4, "Now up to 20 lines and a bet of up to 50.", "+2500 coins")]
	public void LevelUpShowsTheNewLimitsAndPaysTheBonus(int level, string text, string bonus)
	{
		Window_LevelUp prefab = Prefab<Window_LevelUp>();
		prefab.labelLevel = Child<UILabel>(prefab.gameObject, "Level");
		prefab.labelText = Child<UILabel>(prefab.gameObject, "Text");
		prefab.labelBonus = Child<UILabel>(prefab.gameObject, "Bonus");
		World.player.level = level;
		Window_LevelUp window = (Window_LevelUp)ScreenManager.ShowWindow(EGameWindow.wnd_level_up, null);
		Engine.Step(1f / 30f);
		Assert.Equal(level.ToString(), window.labelLevel.text);
		Assert.Equal(text, window.labelText.text);
		Assert.Equal(bonus, window.labelBonus.text);
		// The shown bonus equals the whole coin balance, so showing the window paid it: 500 at
		// level 2 and 2500 at level 4.
		Assert.Equal(bonus, "+" + World.player.monets + " coins");
	}
}
