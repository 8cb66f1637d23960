/*
 * Receives plugin callbacks by method name on a persistent GameObject and turns sign-in changes
 * into static events, which GameServices subscribes to. Leaderboard results are routed to BoardUI.
 * The first load in the process goes to centered scores, together with an integer parsed from the
 * player data. Later loads go to top scores.
 */
using System;
using UnityEngine;

[AddComponentMenu("GPSCallback")]
public class GPSCallback : MonoBehaviour
{
    public static bool plusClickedOnThisSession = false;
    public static bool playerDataReceived;
    public static event Action SignedInEvent;
    public static event Action<string> SignInErrorEvent;
    public static event Action SignedOutEvent;

    /// <summary>
    /// Never set in this class, so logging stays off.
    /// </summary>
    bool loggingEnabled;
    
    public static GPSCallback Create()
    {
        var go = new GameObject("GPSCallback");
        // Survives scene loads, so callbacks still reach this object after Loader switches to the
        // main menu.
        DontDestroyOnLoad(go);

        return go.AddComponent<GPSCallback>();
    }
    
    void GPSGeneralError(string reason)
    {
    }
    
    void GPSSignedIn()
    {
        if(loggingEnabled)
            Notifications.Log("GPSCallback.GPSSignedIn");

        if(SignedInEvent != null)
            SignedInEvent();
    }
    
    void GPSSignInError(string reason)
    {
        if(loggingEnabled)
            Notifications.Log("GPSCallback.GPSSignInError: " + reason);

        if(SignInErrorEvent != null)
            SignInErrorEvent(reason);
    }

    void GPSSignedOut()
    {
        if(loggingEnabled)
            Notifications.Log("GPSCallback.GPSSignedOut");

        if(SignedOutEvent != null)
            SignedOutEvent();
    }

    void PlusOneClicked()
    {
        PlayerPrefs.SetInt("plusOneState", 1);
        plusClickedOnThisSession = true;
    }
    
    void LoadingLeaderboardDataFinished()
    {
        string[] receivedData = GPSAndroid.GetLeaderboardData();
        
        for(int i = 0; i < receivedData.Length; i = i + 3)
        {
        }
        
        // playerDataReceived is static and never reset here, so only the first load takes the
        // centered path.
        if(!playerDataReceived)
        {
            playerDataReceived = true;

            BoardUI.instance.SetCenteredScores(receivedData);

            string[] playerdata = GPSAndroid.GetPlayerData();

            // Convert.ToInt32 throws if the fourth field is not numeric. A null or short array
            // from GetPlayerData also throws here.
            BoardUI.instance.LeaderboardDataReceived(Convert.ToInt32(playerdata[3]));
        }
        else
        {
            BoardUI.instance.SetTopScores(receivedData);
        }
    }
}
