// Plain stand-ins for the ad SDKs (AdMob's AdManager, AppLovin, Heyzap and the Facebook
// interstitial behaviour InterstitialAdTest). No ad is fetched: each show prints one line naming
// the network, so a run shows which ad the game asked for.
using System;
using UnityEngine;

public class AdManager
{
    public enum BannerPosition { TOP }

    public static AdManager instance = new AdManager();

    public void Init(string appId, BannerPosition position, bool testing, string interstitialId) { }
    public void HideBanner() { }
    public void LoadAndShowBanner() { }
    public void LoadInterstitial() { }

    public void ShowInterstitial()
    {
        Console.WriteLine("[ads] AdMob interstitial");
    }
}

public static class AppLovin
{
    static bool preloaded;

    public static void SetSdkKey(string key) { }
    public static void InitializeSdk() { }
    public static void SetUnityAdListener(string gameObjectName) { }

    public static void PreloadInterstitial()
    {
        preloaded = true;
    }

    public static bool HasPreloadedInterstitial()
    {
        return preloaded;
    }

    public static void ShowInterstitial()
    {
        preloaded = false;
        Console.WriteLine("[ads] AppLovin interstitial");
    }
}

public class InterstitialAdTest : MonoBehaviour
{
    public void LoadInterstitial() { }

    public void ShowInterstitial()
    {
        Console.WriteLine("[ads] Facebook interstitial");
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int flags) { }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Console.WriteLine("[ads] Heyzap interstitial");
        }
    }
}
