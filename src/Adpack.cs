/// <summary>
/// The ad networks' ids. Each is a placeholder to fill in before a release.
/// </summary>
public class Adpack
{
    public static string AD_MOB_ID = "YOUR_ADMOB_APP_ID";
    public static string AD_MOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
    public static string apploving = "YOUR_APPLOVIN_SDK_KEY";
}
