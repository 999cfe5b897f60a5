// Stand-in for the Google Mobile Ads (AdMob) plug-in: no ad server can be reached, so a banner or
// interstitial only keeps what it loaded and whether it is shown, for the log and the tests to read.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class BannerView
	{
		/// <summary>The banner made last.</summary>
		public static BannerView last;
		public string adUnitId;
		public bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			last = this;
		}

		/// <summary>A loaded banner shows at once.</summary>
		public void LoadAd(AdRequest request) { shown = true; Debug.Log("banner shown"); }
		public void Show() { shown = true; Debug.Log("banner shown"); }
		public void Hide() { shown = false; Debug.Log("banner hidden"); }
	}

	public class InterstitialAd
	{
		/// <summary>The interstitial made last.</summary>
		public static InterstitialAd last;
		public string adUnitId;
		public bool shown;
		int m_loadFrame = -1;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
			last = this;
		}

		/// <summary>The ad arrives on the frame after it is asked for.</summary>
		public void LoadAd(AdRequest request) { m_loadFrame = Engine.frame; }
		public bool IsLoaded() { return m_loadFrame >= 0 && Engine.frame > m_loadFrame; }
		public void Show() { shown = true; Debug.Log("interstitial shown"); }
	}
}
