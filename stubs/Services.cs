// Stand-ins for the small Android plug-ins the game calls: Google Analytics
// (GoogleAnalyticsManager), the store rating page (RatingAndroid), local notifications
// (NotificationsAndroid) and the privacy policy popup (MIVEFEN.Other.Info.PrivacyPolicy).
// Nothing leaves the device: each writes what it would do to the log and keeps its state.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleAnalyticsManager
{
    public static string screen;

    public static void Init(string trackingId)
    {
        UnityEngine.Debug.Log("Analytics started: " + trackingId);
    }

    public static void SetScreen(string name)
    {
        screen = name;
        UnityEngine.Debug.Log("Analytics screen: " + name);
    }

    public static void SendEvent(string category, string action, string label, long value)
    {
        UnityEngine.Debug.Log("Analytics event: " + category + "/" + action + "/" + label + "/" + value);
    }
}

public static class RatingAndroid
{
    /// <summary>The plug-in would answer that object; the stand-in sends nothing back.</summary>
    public static void SetCallbackName(string name)
    {
    }

    public static bool Show(string shopType, string productId)
    {
        return ShowWithManualLink(shopType + " store page of " + productId);
    }

    /// <summary>Opens the store page, which only works while the device is online.</summary>
    public static bool ShowWithManualLink(string link)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable) return false;
        UnityEngine.Debug.Log("Opens " + link);
        return true;
    }
}

public static class NotificationsAndroid
{
    public class Notification
    {
        public DateTime date;
        public long intervalMs;
        public string ticker;
        public string title;
        public string message;
    }

    /// <summary>The scheduled notifications by id.</summary>
    public static readonly Dictionary<int, Notification> scheduled = new Dictionary<int, Notification>();

    public static void Init()
    {
    }

    public static void ClearAll(bool alsoScheduled)
    {
        scheduled.Clear();
    }

    public static void SetRepeatingNotification(int id, DateTime date, long intervalMs, string ticker, string title, string message)
    {
        scheduled[id] = new Notification { date = date, intervalMs = intervalMs, ticker = ticker, title = title, message = message };
        UnityEngine.Debug.Log("Notification " + id + " at " + date.ToString("ddd yyyy-MM-dd HH:mm") + ", every " + intervalMs + " ms: " + title);
    }
}

namespace MIVEFEN.Other.Info
{
    public static class PrivacyPolicy
    {
        public static event Action<bool> onClosed;

        /// <summary>The player closes the popup, accepting the policy.</summary>
        public static void Close()
        {
            if (onClosed != null) onClosed(true);
        }
    }
}
