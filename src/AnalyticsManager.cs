public static class AnalyticsManager
{
    public static void Init()
    {
        #if UNITY_EDITOR || UNITY_IOS || UNITY_ANDROID

        GoogleAnalyticsManager.Init("YOUR_TRACKING_ID");

#endif
    }

    public static void EnteredMenu()
    {
        GoogleAnalyticsManager.SetScreen("Menu");
        ReportEvent("Main");
    }

    public static void ReportEvent(string eventName)
    {
        #if UNITY_EDITOR || UNITY_IOS || UNITY_ANDROID

        GoogleAnalyticsManager.SendEvent(eventName, eventName, eventName, 0);

#endif
    }

    public static void ReportEvent(string category, string action, string label)
    {
        #if UNITY_EDITOR || UNITY_IOS || UNITY_ANDROID

        GoogleAnalyticsManager.SendEvent(category, action, label, 0);

#endif
    }

    public static void WillEnterGame()
    {
        
    }

    public static void EnteredGame()
    {
        
    }
}
