/*
 * Static entry points for banner and interstitial ads; each does nothing until an instance has run
 * Awake. Ad unit ids come from GameConfData when the class is first initialized. ShowInterstitial
 * builds and starts loading a fresh interstitial and raises a flag; Update then polls every frame
 * and shows the ad once IsLoaded is true, clearing the flag. ShowBanner only loads a banner on its
 * first call and shows it on later calls. AdFailedToLoadEventArgs carries just a message string.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleAdsHandler : MonoBehaviour
{
    private static GoogleAdsHandler instance;

    private static BannerView bannerView;
    private static InterstitialAd interstitial;

    private static readonly string BANNER_AD_UNIT_ID = GameConfData.Instance.m_AndroidAdMobBanner;
    private static readonly string INTERS_AD_UNIT_ID = GameConfData.Instance.m_AndroidAdMobInter;

    private static bool isLoadInterstitial = false;
    private static bool interstitialLoaded = false;
    private static bool isLoadBanner = false;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (!isLoadInterstitial)
            return;

        // Until the ad loads this check repeats each frame, so the ad shows whenever loading
        // completes.
        if (!interstitial.IsLoaded())
            return;

        interstitial.Show();
        isLoadInterstitial = false;

    }

    public static void LoadBanner()
    {
        if (instance == null)
            return;

        bannerView = new BannerView(BANNER_AD_UNIT_ID, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        isLoadBanner = true;
    }

    public static void ShowBanner()
    {
        if (instance == null)
            return;


        if(!isLoadBanner)
        {
            LoadBanner();
            return;
        }

        bannerView.Show();
    }

    public static void HideBanner()
    {
        if (instance == null)
            return;
        bannerView.Hide();
    }

    public static void LoadInterstitialAd()
    {
        if (instance == null)
            return;

        interstitial = new InterstitialAd(INTERS_AD_UNIT_ID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        isLoadInterstitial = true;
    }

    public static void ShowInterstitial()
    {
        if (instance == null)
            return;

        LoadInterstitialAd();
    }
}

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        public AdFailedToLoadEventArgs() { }

        public string Message { get; set; }
    }
}
