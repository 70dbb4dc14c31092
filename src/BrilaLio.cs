/// <summary>
/// This build's IDs, read by AdInitializer.InitializeIds: the placeholders stand until real ones are filled in.
/// </summary>
public static class BrilaLio
{
    public static string getFLURRY_API_ANDROID()
    {
        return "YOUR_FLURRY_API_KEY_ANDROID";
    }

    public static string getFLURRY_API_IOS()
    {
        return "YOUR_FLURRY_API_KEY_IOS";
    }

    public static string getANDROID_PACKAGE()
    {
        return "com.example.policestaffduty.bus";
    }

    public static string getUNITY_ADS_ANDROID()
    {
        return "YOUR_UNITY_ADS_GAME_ID";
    }

    public static string getAD_UNIT_ID_ANDROID()
    {
        return "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    }

    public static string getAD_UNIT_ID_INTERSTETIAL_ANDROID()
    {
        return "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    }

    public static Brand getAPPLICATION_UPLOAD_BRAND_ANDROID()
    {
        return Brand.Obrovik;
    }
}
