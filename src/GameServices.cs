/*
 * Wraps GPSAndroid for the game. Init runs once, starting the plugin and subscribing to the
 * sign-in events. ReportScore remembers its value in lastScoreVal, so a score submitted while
 * signed out is sent when PlayerAuthenticated fires. PlayerAuthenticated then disables BoardUI's
 * not-logged-in object.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameServices
{
    const string prefsKey = "GameServicesAsked";

    public enum AchievID
    {
        SomeID
    }

    //============ ANDROID ============//
    static readonly Dictionary<AchievID, string> androidAchievIDMap
        = new Dictionary<AchievID, string>
    {
       {AchievID.SomeID, "YOUR_ACHIEVEMENT_ID"}
    };

	/// <summary>
	/// Guards Init so the plugin and the event subscriptions are set up once. A second subscription
	/// would run PlayerAuthenticated twice per sign-in.
	/// </summary>
	static bool initialized = false;
	
	public static void Init()
	{
		if(!initialized)
		{
			GPSAndroid.Init ();
			ListenForEvents();
			initialized = true;
		}
	}
    
    public static void AuthenticatePlayer()
    {
        GPSAndroid.SignIn();
    }

    public static bool IsPlayerAuthenticated()
    {
        return GPSAndroid.IsSignedIn();
    }

    public static void LogOut()
    {
        GPSAndroid.SignOut();
    }

    public static void ShowLeaderboards()
    {
        GPSAndroid.ShowLeaderboards();
    }

    public static void ShowAchievements()
    {
        GPSAndroid.ShowAchievs();
    }

    /// <summary>
    /// Achievements are dropped, not queued, when the player is signed out. The enum value must be
    /// present in androidAchievIDMap, or the dictionary lookup throws KeyNotFoundException.
    /// </summary>
    public static void ReportAchiev(AchievID achievID)
    {
        if(IsPlayerAuthenticated())
            GPSAndroid.ReportAchiev(androidAchievIDMap[achievID]);    
    }

    static void ScoreReported(string message)
    {
        lastScoreVal = 0;
    }

    static void ScoreReportFailed(string reason)
    {
    }

    static void AchievReported(string message)
    {
    }

    static void AchievReportFailed(string reason)
    {
    }

    /// <summary>
    /// Resends the remembered score. Zero means nothing is pending, so a genuine score of 0 is
    /// never resent.
    /// </summary>
    static void PlayerAuthenticated()
    {
        if(lastScoreVal != 0)
		{
			ReportScore(lastScoreVal);
		}

        if (BoardUI.instance != null)
        {
            BoardUI.instance.DisableNotLoggedObj();
        }
    }

    static void PlayerAuthFailed(string reason)
    {
    }
    
    static string PlayerName()
    {
        return GPSAndroid.PlayerName();
    }

    public static long lastScoreVal = 0;//Used for android. Will report score after successfully logging in to Google

    public static string leaderboardID = "YOUR_LEADERBOARD_ID";


    /// <summary>
    /// The value is stored before the check. For example, ReportScore(120) while signed out keeps
    /// 120, and PlayerAuthenticated later calls ReportScore(120), which submits it.
    /// </summary>
    public static void ReportScore(long val)
    {
        lastScoreVal = val;

        if (IsPlayerAuthenticated())
            GPSAndroid.ReportScore(leaderboardID, val);
    }
    
    static void ListenForEvents()
    {
        GPSCallback.SignedInEvent += PlayerAuthenticated;
        GPSCallback.SignInErrorEvent += PlayerAuthFailed;
		
    }
    
    static void UnlistenFromEvents()
    {

    }
}
