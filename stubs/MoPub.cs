// Stand-in for the MoPub ad network plug-in (MoPubUniversal, MoPubAdPos): no ads are fetched or
// shown. A request fills its ad unit while the device is online, a show uses the fill up, and
// each show and banner is written to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPos
{
    BottomCenter
}

public static class MoPubUniversal
{
    /// <summary>Raised with "true" or "false" when the device goes online or offline.</summary>
    public static event Action<string> ConnectionAvailableStateEvent;

    /// <summary>Every ad unit requested, in order.</summary>
    public static readonly List<string> requests = new List<string>();
    public static string banner;
    static readonly HashSet<string> interstitials = new HashSet<string>();
    static readonly HashSet<string> videos = new HashSet<string>();

    public static void Init()
    {
    }

    public static void RequestInterstitial(string adUnitId)
    {
        Request(interstitials, adUnitId);
    }

    public static bool IsInterstitialReady(string adUnitId)
    {
        return interstitials.Contains(adUnitId);
    }

    public static void ShowInterstitial(string adUnitId)
    {
        Show(interstitials, adUnitId, "interstitial");
    }

    public static void RequestVideoInterstitial(string adUnitId)
    {
        Request(videos, adUnitId);
    }

    public static bool IsVideoInterstitialReady(string adUnitId)
    {
        return videos.Contains(adUnitId);
    }

    public static void ShowVideoInterstitial(string adUnitId)
    {
        Show(videos, adUnitId, "video");
    }

    public static void CreateStandardBanner(string adUnitId, MoPubAdPos position)
    {
        banner = adUnitId;
        UnityEngine.Debug.Log("MoPub banner " + adUnitId + " at " + position);
    }

    public static void DestroyBanner()
    {
        banner = null;
    }

    /// <summary>A tablet has a screen of 7 inches or more across its diagonal.</summary>
    public static bool IsTablet()
    {
        float dpi = Screen.dpi > 0 ? Screen.dpi : 160f;
        return Math.Sqrt((double)Screen.width * Screen.width + (double)Screen.height * Screen.height) / dpi >= 7;
    }

    internal static void ConnectivityChanged()
    {
        bool online = Application.internetReachability != NetworkReachability.NotReachable;
        if (ConnectionAvailableStateEvent != null) ConnectionAvailableStateEvent(online ? "true" : "false");
    }

    static void Request(HashSet<string> fills, string adUnitId)
    {
        requests.Add(adUnitId);
        if (Application.internetReachability != NetworkReachability.NotReachable) fills.Add(adUnitId);
    }

    static void Show(HashSet<string> fills, string adUnitId, string kind)
    {
        if (fills.Remove(adUnitId)) UnityEngine.Debug.Log("MoPub shows " + kind + " " + adUnitId);
    }
}
