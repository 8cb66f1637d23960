// Stand-in for the AdMob Android plug-in (AdMobAndroid, AdMobAndroidManager and their enums): no
// ads are fetched. A request is answered on the next frame, received while online and failed
// with a reason while offline; a shown interstitial is closed by the player on the next frame.
using System;
using UnityEngine;

public enum AdMobAndroidAd
{
    Phone320x50,
    Tablet300x250,
    Tablet468x60,
    Tablet728x90,
    SmartBanner
}

public enum AdMobAdPlacement
{
    TopLeft,
    TopCenter,
    TopRight,
    Centered,
    BottomLeft,
    BottomCenter,
    BottomRight
}

public static class AdMobAndroidManager
{
    public static event Action interstitialReceivedAdEvent;
    public static event Action<string> interstitialFailedToReceiveAdEvent;
    public static event Action interstitialDismissingScreenEvent;

    internal static void Received()
    {
        if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent();
    }

    internal static void Failed(string error)
    {
        if (interstitialFailedToReceiveAdEvent != null) interstitialFailedToReceiveAdEvent(error);
    }

    internal static void Dismissing()
    {
        if (interstitialDismissingScreenEvent != null) interstitialDismissingScreenEvent();
    }
}

public static class AdMobAndroid
{
    public static string publisherId;
    public static string banner;
    static bool loaded;

    public static void init(string publisherId)
    {
        AdMobAndroid.publisherId = publisherId;
    }

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        banner = adUnitId;
        UnityEngine.Debug.Log("AdMob banner " + adUnitId + " " + type + " at " + placement);
    }

    public static void destroyBanner()
    {
        banner = null;
    }

    public static void requestInterstital(string adUnitId)
    {
        loaded = false;
        bool online = Application.internetReachability != NetworkReachability.NotReachable;
        Host.Post(() =>
        {
            loaded = online;
            if (online) AdMobAndroidManager.Received();
            else AdMobAndroidManager.Failed("Network Error");
        });
    }

    public static void displayInterstital()
    {
        if (!loaded) return;
        loaded = false;
        UnityEngine.Debug.Log("AdMob shows interstitial");
        Host.Post(AdMobAndroidManager.Dismissing);
    }
}
