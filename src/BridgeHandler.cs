/*
 * A persistent singleton that holds the player's score text for leaderboard labels and forwards
 * reported scores to GameServices. When the rating prompt is not shown, it shows the game
 * interstitial on every other eligible call.
 */
using UnityEngine;

public class BridgeHandler : MonoBehaviour
{


    public string score;

    public static BridgeHandler instance;

    private bool showAd = true;

    // Use this for initialization
    void Awake()
    {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
    }

    public void ReportSurvivalScore(int score)
    {
        GameServices.ReportScore(score);
    }

    public void TryShowRater()
    {
        if (!RatingManager.TryShowing())
        {
            // Eligible means the ad is loaded, nothing has been purchased, and the network is
            // reachable.
            if (MoPubUniversal.IsInterstitialReady(AdManager.gameInterstitial) && PlayerPrefs.GetInt("Buy", 0) ==0 && Application.internetReachability != NetworkReachability.NotReachable)
            {
                // Alternates: one eligible call shows the ad and clears showAd, and the next only
                // sets it back. Showing the rater also resets it to true.
                if (showAd)
                {
                    MoPubUniversal.ShowInterstitial(AdManager.gameInterstitial);
                    showAd = false;
                }
                else
                {
                    showAd = true;
                }

            }
        }
        else
        {
            showAd = true;
        }
    }

    public void SetPlayerScore(long score)
    {
        this.score = score.ToString();
    }

    public void SetPlayerUIScore(TextMesh playerScoreUI)
    {
        // Covers both no score set yet and an empty score, showing 0.
        if (string.IsNullOrEmpty(score))
        {
            playerScoreUI.text = "Your Score: 0";
        }
        else
        {
            playerScoreUI.text = "Your Score: " + score;
        }
    }
}
