/*
 * Manages ads, analytics and outbound links through static members, so any scene can call them
 * without holding a reference. Start on the first instance loads the IDs from BrilaLio,
 * initializes Unity Ads, loads and shows a top AdMob banner, and starts a Flurry session.
 * Interstitial requests run through a fallback chain: AdMob, then Chartboost if the AdMob load
 * fails, then Unity Ads if Chartboost has nothing cached, then AdMob again if Unity Ads is not
 * ready. Screen-specific methods alternate between AdMob and Chartboost using PlayerPrefs
 * counters, and the NonStatic methods wrap the static ones for instance-method callers.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Analytics;
using UnityEngine.Advertisements;

public class AdInitializer : MonoBehaviour
{
    /// <summary>
    /// Set by InitializeIds; MoreAppsButtonPress reads it to choose which store page to open.
    /// </summary>
    public static Brand ApplicationUploadBrand;
    

    public static InterstitialAd interstitial;
    public static BannerView bannerView;

    /// <summary>
    /// Static, so it outlives each instance; only the first Start that runs does the setup.
    /// </summary>
    private static bool initialized = false;
    /// <summary>
    /// Set on every Start; ShowAdmobIntestetial calls through it, so that path needs an instance
    /// that has started.
    /// </summary>
    public static AdInitializer intance;
    /// <summary>
    /// Replaced in InitializeIds; RateUsButtonPress appends it to the store details link.
    /// </summary>
    public static string ANDROID_PACKAGE = "com.example.policestaffduty.bus";

    public static string MORE_APPS_URL_OBROVIK =
            "https://play.google.com/store/apps/developer?id=Example+Studio";

    public static string MORE_APPS_URL_BIGO =
        "https://play.google.com/store/apps/developer?id=Sample+Games";

    /// <summary>
    /// These keys and IDs are overwritten by InitializeIds before Start uses them.
    /// </summary>
    private string FLURRY_API_ANDROID = "YOUR_FLURRY_API_KEY_ANDROID";
    private string FLURRY_API_IOS = "YOUR_FLURRY_API_KEY_IOS";

    private string UNITY_ADS = "YOUR_UNITY_ADS_GAME_ID";
    private string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    private string adUnitIdIntestetial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    public void CreateAndLoadInterstitial()
    {
        Debug.Log("Finialy Showing Admob");
        // Each call replaces the static interstitial, and it is shown as soon as it loads.
        // Its handlers act on their own ad, not on whichever one the field holds by then.
        InterstitialAd ad = interstitial = new InterstitialAd(adUnitIdIntestetial);
        interstitial.AdClosed += (sender, args) =>
        {
            ad.Destroy();
        };
        interstitial.AdLoaded += (sender, args) =>
        {
            ad.Show();
        };
        interstitial.AdFailedToLoad += (sender, args) =>
        {
                ad.Destroy();
                // A failed AdMob load hands off to Chartboost, which can fall through to Unity Ads
                // in turn.
                ShowChartboost();
        };
        AdRequest adRequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(adRequest);
    }

    private void InitializeIds()
    {
        FLURRY_API_ANDROID = BrilaLio.getFLURRY_API_ANDROID();
        FLURRY_API_IOS = BrilaLio.getFLURRY_API_IOS();
        ANDROID_PACKAGE = BrilaLio.getANDROID_PACKAGE();
        // The Android getters supply the Unity Ads and AdMob IDs on every platform.
        UNITY_ADS = BrilaLio.getUNITY_ADS_ANDROID();
        adUnitId = BrilaLio.getAD_UNIT_ID_ANDROID();
        adUnitIdIntestetial = BrilaLio.getAD_UNIT_ID_INTERSTETIAL_ANDROID();
        ApplicationUploadBrand = BrilaLio.getAPPLICATION_UPLOAD_BRAND_ANDROID();
    }

    private void Start()
    {
        // Runs before the flag check, so the newest instance serves static calls even when setup
        // is skipped.
        intance = this;
        if (!initialized)
        {
            try
            {
                InitializeIds();
                // Set before the SDK calls, so if one of them throws the flag stays true and later
                // Start calls do not retry.
                initialized = true;
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
                Debug.Log("Initializing Ads");

                Advertisement.Initialize(UNITY_ADS, false);
                

                bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
                AdRequest adRequest = new AdRequest.Builder().Build();
                bannerView.LoadAd(adRequest);
                bannerView.Show();

                // Both platform keys are passed in a single call.
                MonoSingleton<Flurry>.Instance.StartSession(FLURRY_API_IOS, FLURRY_API_ANDROID);
            }
            catch (System.Exception)
            {
                Debug.Log("Error Initializing Ads");
            }
        }
    }

    public static void ShowChartboost()
    {
        // A cached interstitial is shown; otherwise one is requested for next time, and Unity Ads
        // gets this turn.
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
            ShowUnityAds();
        }
    }

    public static void ShowBannerView()
    {
        try
        {
            // Only Android shows the banner, while HideBannerView has no platform check;
            // exceptions, such as bannerView still being null before Start, are only logged.
            if (Application.platform == RuntimePlatform.Android)
            {
                bannerView.Show();
            }
        }
        catch (System.Exception)
        {
            Debug.Log("Exception Hiding Banner");
        }
    }

    public static void HideBannerView()
    {
        try
        {
            bannerView.Hide();
        }
        catch (System.Exception)
        {
            Debug.Log("Exception Hiding Banner");
        }
    }

    public void LogFlurryEvent(string e)
    {
        try
        {
            MonoSingleton<Flurry>.Instance.LogEvent(e);
        }
        catch (System.Exception)
        {
            Debug.Log("Loging Flurry");
        }
    }

    public static void ShowUnityAds()
    {
        try
        {
           
            Debug.Log("Trying To Show Unity Ads");

            // When no ad is ready, AdMob is tried next, and its own failure path leads back to
            // Chartboost.
            if (Advertisement.isReady(null))
            {
                Debug.Log("Showing Unity Ads");
                Advertisement.Show(null, null);
            }
            else
            {
                Debug.Log("Game Unity Start");
                ShowAdmobIntestetial();
            }
        }
        catch (System.Exception)
        {
            Debug.Log("Loging Flurry");
        }
    }

    public void HideBannerViewNonStatic()
    {
        HideBannerView();
    }

    public void ShowBannerViewNonStatic()
    {
        ShowBannerView();
    }

    public static void ShowAdmobIntestetial()
    {
        Debug.Log("Showing Admob Inter");
        // Relies on intance having been set in Start.
        intance.CreateAndLoadInterstitial();

    }

    public static void ShowGamePlayStartAdd()
    {   
        // GetInt returns 0 for a missing key, so the first call on an install goes to AdMob. After
        // that the calls alternate: 0 shows AdMob and stores 1, then 1 shows Chartboost and stores
        // 0.
        int counter = PlayerPrefs.GetInt("AdsGameStartEvenOdd");
        if (counter == 0)
        {
            PlayerPrefs.SetInt("AdsGameStartEvenOdd", 1);
            Debug.Log("Game Play Start");
            ShowAdmobIntestetial();
        }
        else
        {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGameStartEvenOdd", 0);
        }
    }

    public static void ShowGamePausedAdd()
    {
        // Has its own key, so pause ads alternate independently of game-start ads; the complete
        // and fail methods follow the same pattern.
        int counter = PlayerPrefs.GetInt("AdsGamePauseEvenOdd");
        if (counter == 0)
        {
            PlayerPrefs.SetInt("AdsGamePauseEvenOdd", 1);
            Debug.Log("Game Pause Start");
            ShowAdmobIntestetial();
        }
        else
        {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGamePauseEvenOdd", 0);
        }
    }

    public static void ShowGameCompleteScreenAdd()
    {
        int counter = PlayerPrefs.GetInt("AdsGameCompleteEvenOdd");
        if (counter == 0)
        {
            Debug.Log("Game Complete Start");
            PlayerPrefs.SetInt("AdsGameCompleteEvenOdd", 1);
            ShowAdmobIntestetial();
        }
        else
        {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGameCompleteEvenOdd", 0);
        }
    }

    public static void ShowGameFaillScreenAdd()
    {
        int counter = PlayerPrefs.GetInt("AdsGameFailEvenOdd");
        if (counter == 0)
        {
            Debug.Log("Game Fail Start");
            PlayerPrefs.SetInt("AdsGameFailEvenOdd", 1);
            ShowAdmobIntestetial();
        }
        else
        {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGameFailEvenOdd", 0);
        }
    }

    /// <summary>
    /// No counter here; Unity Ads is tried directly, with AdMob next if it is not ready.
    /// </summary>
    public static void ShowBackToMainMenuScreenAdd()
    {
        ShowUnityAds();
    }

    /// <summary>
    /// These wrappers let instance-method callers reach the static ad methods.
    /// </summary>
    public void ShowGamePlayStartAddNonStatic()
    {
        ShowGamePlayStartAdd();
    }

    public void ShowGamePausedAddNonStatic()
    {
        ShowGamePausedAdd();
    }

    public void ShowGameCompleteScreenAddNonStatic()
    {
        ShowGameCompleteScreenAdd();
    }

    public void ShowGameFaillScreenAddNonStatic()
    {
        ShowGameFaillScreenAdd();
    }

    public void ShowBackToMainMenuScreenAddNonStatic()
    {
        ShowBackToMainMenuScreenAdd();
    }

    /// <summary>
    /// The only action at gameplay start is hiding the banner.
    /// </summary>
    public static void StartGamePlay()
    {
        HideBannerView();
    }

    public static void ShowRandomIntertetial()
    {
        try
        {
            // The integer Range excludes 10 and yields 0 to 9; values 0 to 4 pick AdMob, so each
            // network gets five of the ten outcomes.
            int number = Random.Range(0, 10);
            if (number < 5)
            {
                Debug.Log("Game Random Start");
                ShowAdmobIntestetial();
            }
            else
            {
                ShowChartboost();
            }
        }
        catch (System.Exception)
        {
            Debug.Log("Loging Flurry");
        }
    }

    public static void MoreAppsButtonPress()
    {
        // Any brand other than these two opens nothing.
        if (ApplicationUploadBrand == Brand.SolviTia) Application.OpenURL(MORE_APPS_URL_BIGO);
        if (ApplicationUploadBrand == Brand.Obrovik) Application.OpenURL(MORE_APPS_URL_OBROVIK);
    }

    public static void FBButtonClick()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudioNews");
    }

    public static void TwitterButtonClick()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }

    public static void GPlusButtonClick()
    {
        Application.OpenURL("https://plus.google.com/u/0/000000000000000000000/posts");
    }

    public static void RateUsButtonPress()
    {
        // ANDROID_PACKAGE is the value InitializeIds loaded, once Start has run.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + ANDROID_PACKAGE);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
