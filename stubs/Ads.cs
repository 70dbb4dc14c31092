// Stand-ins for the ad services the game calls: Google Mobile Ads (AdMob), Chartboost and Unity Ads. Not their
// code: no ad is fetched; each prints what a device would show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new();
    }

    public enum AdPosition { Top, Bottom }

    public class InterstitialAd
    {
        /// <summary>The stand-in's switch: while on, no ad fills a request (only tests set it).</summary>
        public static bool NoFill;

        public event EventHandler<EventArgs> AdLoaded, AdFailedToLoad, AdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => (NoFill ? AdFailedToLoad : AdLoaded)?.Invoke(this, EventArgs.Empty);

        /// <summary>Shows the ad, then closes it as a person would.</summary>
        public void Show()
        {
            Host.Print("ad: AdMob interstitial shown");
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show() => Host.Print("ad: banner shown");

        public void Hide() => Host.Print("ad: banner hidden");
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new();
    }

    /// <summary>Shows only what was cached, and a show uses it up.</summary>
    public static class Chartboost
    {
        internal static readonly HashSet<CBLocation> cached = new();

        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) Host.Print("ad: Chartboost interstitial shown");
        }

        public static void cacheInterstitial(CBLocation location) => cached.Add(location);
    }
}

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
    }

    /// <summary>Ready once initialized.</summary>
    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string appId, bool testMode) => initialized = true;

        public static bool isReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions showOptions) => Host.Print("ad: Unity Ads shown");
    }
}
