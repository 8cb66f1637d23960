/*
 * Decides whether to show a rating prompt and handles the prompt panel's answers. The "rated" pref
 * and the static sesionshow flag together allow at most one prompt per session and none once an
 * answer is stored. Show subscribes Leater to Global.Back, and each answer handler unsubscribes it
 * before closing. Back hides the panel, restores the time scale and loads sceneexit unless it
 * holds the literal text "null".
 */
using UnityEngine;
using System;
using MIVEFEN;

public class AppRater : MonoBehaviour
{
    public static Action GoRate;
    public static System.Action AppRate = null;
    public static bool sesionshow = false;
    public GameObject Thanks;
    public GameObject Main;

    public string sceneexit;

    /// <summary>
    /// Returns true when a prompt may be shown. Otherwise it allows an interstitial and, if one is
    /// ready, schedules AdManager's delayed show.
    /// </summary>
    public bool TryRate()
    {
        if (PlayerPrefs.GetInt("rated", 0) == 0 && !sesionshow)
        {
            sesionshow = true;
            return true;
        }
        else
        {
            AdMobUniversal.canShowInterstitial = true;

            if (AdMobUniversal.IsInterstitialReady())
            {
                AdManager.instance.Invoke("ShowInterstitialAfterDelay", AdManager.inGameInterstitialDelay);
            }

            return false;
        }
    }

    /// <summary>
    /// Unlike TryRate, this calls RatingManager.Show itself and never touches ads.
    /// </summary>
    public bool TryRatenoAD()
    {
        if (PlayerPrefs.GetInt("rated", 0) == 0 && !sesionshow)
        {
            RatingManager.Show();
            sesionshow = true;
            return true;
        }

        return false;


    }


    public static void Rate()
    {
        if (AppRate != null) AppRate();

    }

    public static void Rated()
    {
        PlayerPrefs.SetInt("rated", 1);
    }

    void YesRate()
    {
        Global.Back -= Leater;
        Rated();

        if (GoRate != null) GoRate();

        Back();
    }

    void NoRate()
    {
        Global.Back -= Leater;
        Rated();

        Thanks.SetActive(true);
        Main.SetActive(false);
    }

    void Leater()
    {
        Global.Back -= Leater;
		Back();
    }

    void Back()
    {
        gameObject.SetActive(false);
		Time.timeScale = 1;
		if( sceneexit != "null")
			Application.LoadLevel(sceneexit);
    }

    

    void Show()
    {
        Global.Back += Leater;
        gameObject.SetActive(true);
    }

}
