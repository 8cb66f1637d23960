/*
 * Forwards sign-in, leaderboard and achievement calls to static methods on one Android Java class.
 * Init must run first: it creates the class handle and a persistent callback GameObject, whose
 * name is handed to the plugin. Only ShowPlusOne, HidePlusOne and the two data getters check for a
 * missing handle. The other methods assume Init has run.
 */
using UnityEngine;

public static class GPSAndroid
{
    static AndroidJavaClass pluginClass;
    
    public static void Init()
    {
        pluginClass = new AndroidJavaClass("com.tb.gps.MainActivity");
        var callback = GPSCallback.Create();
        // Passes the callback object's name to the plugin, so native code can address
        // GPSCallback's handler methods by that name.
        SetCallbackName(callback.name);
    }
    
    public static void SetCallbackName(string name)
    {
        pluginClass.CallStatic("_setCallbackGameObjectName", new object[] { name });
    }
    
    public static bool IsSignedIn()
    {
        return pluginClass.CallStatic<bool>("_isSignedIn");
    }

    public static bool IsConnected()
    {
        return pluginClass.CallStatic<bool>("_isConnected");
    }
    
    public static void SignIn()
    {
        pluginClass.CallStatic("_signIn");
    }
    
    public static void SignOut()
    {
        pluginClass.CallStatic("_signOut");
    }
    
    public static void ShowAchievs()
    {
        pluginClass.CallStatic("_showAchievs");
    }
    
    public static void ShowLeaderboards()
    {
        pluginClass.CallStatic("_showLeaderboards");
    }
    
    /// <summary>
    /// Requests leaderboard entries. The loaded rows are read later through GetLeaderboardData, as
    /// GPSCallback.LoadingLeaderboardDataFinished does.
    /// </summary>
    public static void GetData(string leaderboardId, int positionsToGet, bool getTop)
    {
        pluginClass.CallStatic("_getData", new object[] { leaderboardId, positionsToGet, getTop });
    }
    
    public static string PlayerName()
    {
        return pluginClass.CallStatic<string>("_getPlayerName");
    }
    
    public static void ReportScore(string leaderboardID, long score)
    {
        pluginClass.CallStatic("_reportScore", new object[] { leaderboardID, score });
    }
    
    public static void ReportAchiev(string achievID)
    {
        pluginClass.CallStatic("_reportAchiev", new object[] { achievID });
    }
    
    public static void ShowPlusOne()
    {
        if (pluginClass != null)
        {
            // Shows the button while the user has never clicked it (pref 0). It also keeps showing
            // it for the rest of the session in which they clicked, because PlusOneClicked sets
            // both the pref and this session flag.
            int val = PlayerPrefs.GetInt("plusOneState", 0);
            if(val == 0 || GPSCallback.plusClickedOnThisSession)
                pluginClass.CallStatic ("_showPlusOne");
        }
    }
    
    public static void HidePlusOne()
    {
        if (pluginClass != null)
        {
            pluginClass.CallStatic("_hidePlusOne");
        }
    }
    
    /// <summary>
    /// Returns null when Init has not run, so callers must handle a null array.
    /// </summary>
    public static string[] GetLeaderboardData()
    {
        if (pluginClass != null)
        {
            return pluginClass.CallStatic<string[]>("_getLeaderboardDataUnity");
        }
        return null;
    }
    
    public static string[] GetPlayerData()
    {
        if (pluginClass != null)
        {
            return pluginClass.CallStatic<string[]>("_getPlayerData");
        }
        return null;
    }
}
