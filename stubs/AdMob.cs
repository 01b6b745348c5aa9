// Stand-in for the AdMob Android plug-in: prints what it is asked. An interstitial is ready once
// requested and until it is displayed.
using UnityEngine;

public enum AdMobAndroidAd { Phone }

public enum AdMobAdPlacement { BOTTOM_CENTER }

public static class AdMobAndroid
{
    static bool interstitialReady;

    public static void init(string publisherId)
    {
        Debug.Log("AdMob init " + publisherId);
    }

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        Debug.Log("AdMob banner " + adUnitId + " " + placement);
    }

    public static void requestInterstital(string adUnitId)
    {
        Debug.Log("AdMob interstitial requested " + adUnitId);
        interstitialReady = true;
    }

    public static bool isInterstitalReady()
    {
        return interstitialReady;
    }

    public static void displayInterstital()
    {
        Debug.Log("AdMob interstitial displayed");
        interstitialReady = false;
    }
}
