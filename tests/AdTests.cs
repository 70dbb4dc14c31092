/*
 * Checks AdInitializer's ad, analytics and link calls by reading the lines the host prints and the
 * PlayerPrefs counters, not the ad objects. Each test begins with StartAds, which clears
 * AdInitializer's initialized flag by reflection, adds a fresh AdInitializer and runs one frame.
 * The static show and button methods are then called directly. AdsShown counts only printed
 * non-banner ads.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : HostTest
{
    /// <summary>
    /// A first AdInitializer in a run does the one-time setup. One added while the initialized flag
    /// is still set becomes the instance but prints nothing, so its setup is skipped.
    /// </summary>
    [Fact]
    public void StartSetsUpOnceAndALaterInitializerTakesOver()
    {
        var first = StartAds();

        Assert.Same(first, AdInitializer.intance);
        Assert.Equal(Brand.Obrovik, AdInitializer.ApplicationUploadBrand);
        Assert.Equal(BrilaLio.getANDROID_PACKAGE(), AdInitializer.ANDROID_PACKAGE);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Advertisement.isReady(null));
        Assert.True(Printed("ad: banner shown"));
        Assert.True(Printed("analytics: session started"));

        // Cleared so the empty check below sees only what the later initializer's frame prints.
        Host.Output.Clear();
        var later = new GameObject("AdInitializer").AddComponent<AdInitializer>();
        Host.Frame();
        Assert.Same(later, AdInitializer.intance);
        Assert.Empty(Host.Output);
    }

    /// <summary>
    /// Each screen keeps its own even-odd key. The first call sets it to 1 and shows an AdMob
    /// interstitial; the second sets it back to 0 and shows another network's ad.
    /// </summary>
    [Fact]
    public void EachScreensAdGoesToAdMobThenChartboostOnItsOwnKey()
    {
        StartAds();
        var screens = new (Action show, string key)[]
        {
            (AdInitializer.ShowGamePlayStartAdd, "AdsGameStartEvenOdd"),
            (AdInitializer.ShowGamePausedAdd, "AdsGamePauseEvenOdd"),
            (AdInitializer.ShowGameCompleteScreenAdd, "AdsGameCompleteEvenOdd"),
            (AdInitializer.ShowGameFaillScreenAdd, "AdsGameFailEvenOdd"),
        };

        foreach (var (show, key) in screens)
        {
            show();
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        Assert.Equal(4, Count("ad: AdMob interstitial shown"));

        foreach (var (show, key) in screens)
        {
            show();
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        }
        // The AdMob count stays at 4 after the second round, so the 8 shown are 4 AdMob ads plus 4
        // from elsewhere.
        Assert.Equal(4, Count("ad: AdMob interstitial shown"));
        Assert.Equal(8, AdsShown);
    }

    [Fact]
    public void WithNoAdMobFillChartboostCachesWhileUnityAdsShows()
    {
        StartAds();
        GoogleMobileAds.Api.InterstitialAd.NoFill = true;

        AdInitializer.ShowAdmobIntestetial();
        Assert.True(Printed("ad: Unity Ads shown"));

        AdInitializer.ShowAdmobIntestetial();
        Assert.True(Printed("ad: Chartboost interstitial shown"));
        Assert.Equal(2, AdsShown);
    }

    /// <summary>
    /// The host is reset after StartAds and an AdInitializer is added without NewRun, the state the
    /// test's name calls not ready; the back-to-menu ad must then come from AdMob.
    /// </summary>
    [Fact]
    public void UnityAdsNotReadyFallsBackToAdMob()
    {
        StartAds();
        Host.Reset();
        new GameObject("AdInitializer").AddComponent<AdInitializer>();
        Host.Frame();

        AdInitializer.ShowBackToMainMenuScreenAdd();

        Assert.True(Printed("ad: AdMob interstitial shown"));
    }

    /// <summary>
    /// With no banner view, both calls only log, and the count of 2 shows that showing logs the
    /// same hiding message.
    /// </summary>
    [Fact]
    public void BannerHidesAndShowsAndAMissingOneIsOnlyLogged()
    {
        StartAds();
        AdInitializer.HideBannerView();
        Assert.True(Printed("ad: banner hidden"));
        // Cleared because StartAds already printed the banner shown line, which would otherwise
        // pass the next check.
        Host.Output.Clear();
        AdInitializer.ShowBannerView();
        Assert.True(Printed("ad: banner shown"));

        AdInitializer.bannerView = null;
        AdInitializer.HideBannerView();
        AdInitializer.ShowBannerView();
        Assert.Equal(2, Count("Exception Hiding Banner"));
    }

    /// <summary>
    /// The whole list of url lines is compared at once, so the five pages must open in this call
    /// order.
    /// </summary>
    [Fact]
    public void LinkButtonsOpenTheirPages()
    {
        StartAds();
        AdInitializer.MoreAppsButtonPress();
        AdInitializer.RateUsButtonPress();
        AdInitializer.FBButtonClick();
        AdInitializer.TwitterButtonClick();
        AdInitializer.GPlusButtonClick();

        Assert.Equal(new[]
        {
            "url: " + AdInitializer.MORE_APPS_URL_OBROVIK,
            "url: https://play.google.com/store/apps/details?id=com.example.policestaffduty.bus",
            "url: https://www.facebook.com/ExampleStudioNews",
            "url: https://twitter.com/examplestudio",
            "url: https://plus.google.com/u/0/000000000000000000000/posts",
        }, Host.Output.FindAll(l => l.StartsWith("url: ")));
    }

    /// <summary>
    /// One random ad and one back-to-menu ad give AdsShown 2, and the event name carries into the
    /// analytics line.
    /// </summary>
    [Fact]
    public void RandomAndBackAdsShowAndFlurryLogsEvents()
    {
        var ads = StartAds();
        AdInitializer.ShowRandomIntertetial();
        AdInitializer.ShowBackToMainMenuScreenAdd();
        ads.LogFlurryEvent("LevelStarted");

        Assert.Equal(2, AdsShown);
        Assert.True(Printed("analytics: event LevelStarted"));
    }
}
