/*
 * Runs the leaderboard scene. Start begins the "Loading" dots, shows the player's score, and
 * requests leaderboard data through GPSAndroid when signed in; otherwise it shows a sign-in
 * prompt. LeaderboardDataReceived stores the player's rank and asks for more entries. SetTopScores
 * and SetCenteredScores then fill eight rows from a flat string array in which entry k holds name,
 * value and rank at indexes 3k, 3k+1 and 3k+2. Every frame Update swaps between the no-internet
 * panel and CheckState. The static members reach the scene through instance, which Awake sets.
 */
using System;
using System.Collections;
using UnityEngine;

public class BoardUI : MonoBehaviour
{
    public static string[] board = new string[10];

    public AudioClip menuSound;

    public TextMesh[] scores;
    public TextMesh[] scoresVals;

    public static Action TakeScores;
    public static Action TakePlayerScore;

    public TextMesh Loader;

    public GameObject Scores;
    public GameObject Internet;
    public GameObject rater;
    public GameObject ButtonBack;
    public GameObject ButtonShop;

    public GameObject ScoresVal;
    public static bool isconnected = false;

    bool show = true;
    public AppRater raters;

    public GameObject gpsNotLogged;


    public static BoardUI instance;
    public TextMesh playerScore;

    public int playerRank = 0;

    public TextMesh leaderboardText;

    public bool leaderboardLoaded = false;

    void Awake()
    {
        instance = this;
        // Registers this object's name with RatingAndroid, so renaming the scene object changes
        // what is registered.
        RatingAndroid.SetCallbackName(gameObject.name); 
    }

    void OnDestroy()
    {
       
    }

    void Start()
    {
        StartCoroutine("Loading");
        // The sign-in prompt replaces the loader only when the player is signed out but online.
        // Offline is handled by Update.
        if (!GameServices.IsPlayerAuthenticated() && Application.internetReachability != NetworkReachability.NotReachable)
        {
            gpsNotLogged.SetActive(true);
            StopCoroutine("Loading");
            Loader.gameObject.SetActive(false);
            Scores.SetActive(false);
            ScoresVal.SetActive(false);
        }

        Init();
        BoardUI.SetPlayerScore();
    }

    public void ButtonPressed(string option)
    {
    }

    /// <summary>
    /// Static, yet it uses instance, so it only works after Awake has run in this scene.
    /// </summary>
    static void Init()
    {
        if (GameServices.IsPlayerAuthenticated())
        {
            BoardUI.SetPlayerScore();
            BoardUI.SetLeaderboards();
        }
        else
        {
            instance.leaderboardText.text = "Login";
        }
    }

    void RetriveScoreFailed(string category)
    {
        for (int i = 0; i < scores.Length; i++)
        {
            scores[i].text = string.Empty;
        }
        for (int i = 0; i < scoresVals.Length; i++)
        {
            scoresVals[i].text = string.Empty;
        }
    }



    static void SetLeaderboards()
    {
        GPSAndroid.GetData(GameServices.leaderboardID, 4, false);
    }

    public void LeaderboardDataReceived(int rank)
    {
        playerRank = rank;
        // Ranks up to 10 request 10 entries and higher ranks request 3. Note that SetTopScores
        // switches branch at rank 8, not 10.
        if (rank <= 10)
        {
            GPSAndroid.GetData(GameServices.leaderboardID, 10, true);
        }
        else
        {
            GPSAndroid.GetData(GameServices.leaderboardID, 3, true);
        }
    }

    public static void SetPlayerScore()
    {
        BridgeHandler.instance.SetPlayerUIScore(instance.playerScore);
    }

    public void SetCenteredScores(string[] data)
    {
        scores[3].text = "...";
        // Rows 4 to 7 take entries 0 to 3, and row 3 shows "..." as a gap below the top rows.
        SetScoreLabel(data, 4, 2, 0);
        SetScoreLabel(data, 5, 5, 3);
        SetScoreLabel(data, 6, 8, 6);
        SetScoreLabel(data, 7, 11, 9);

        scoresVals[3].text = string.Empty;
        SetScoreValLabel(data, 4, 1);
        SetScoreValLabel(data, 5, 4);
        SetScoreValLabel(data, 6, 7);
        SetScoreValLabel(data, 7, 10);
    }

    public void SetTopScores(string[] data)
    {
        // For ranks above 8 only rows 0 to 2 are filled from entries 0 to 2. The player's row is
        // found by a label starting with the rank digits. Example: rank 9 highlights a row reading
        // "9. name".
        if (playerRank > 8)
        {
            SetScoreLabel(data, 0, 2, 0);
            SetScoreLabel(data, 1, 5, 3);
            SetScoreLabel(data, 2, 8, 6);
            SetScoreValLabel(data, 0, 1);
            SetScoreValLabel(data, 1, 4);
            SetScoreValLabel(data, 2, 7);
            for (int i = 0; i < scores.Length; i++)
            {
                if (scores[i].text.StartsWith(playerRank.ToString()))
                {
                    scores[i].color = Color.red;
                    scoresVals[i].color = Color.red;
                }
            }
        }
        else
        {
            // Rows 0 to 7 take entries 0 to 7, so data needs at least 24 elements.
            SetScoreLabel(data, 0, 2, 0);
            SetScoreLabel(data, 1, 5, 3);
            SetScoreLabel(data, 2, 8, 6);
            SetScoreLabel(data, 3, 11, 9);
            SetScoreLabel(data, 4, 14, 12);
            SetScoreLabel(data, 5, 17, 15);
            SetScoreLabel(data, 6, 20, 18);
            scores[6].color = Color.white;
            SetScoreLabel(data, 7, 23, 21);

            SetScoreValLabel(data, 0, 1);
            SetScoreValLabel(data, 1, 4);
            SetScoreValLabel(data, 2, 7);
            SetScoreValLabel(data, 3, 10);
            SetScoreValLabel(data, 4, 13);
            SetScoreValLabel(data, 5, 16);
            SetScoreValLabel(data, 6, 19);

            scoresVals[6].color = Color.white;
            SetScoreValLabel(data, 7, 22);
            
            // With ranks 1 to 8 shown in order, row playerRank-1 is the player's own row.
            scores[playerRank - 1].color = Color.red;
            scoresVals[playerRank - 1].color = Color.red;
        }
           // The string form of StopCoroutine only stops coroutines started with the same string,
           // as Loading is here.
           StopCoroutine("Loading");
         Loader.gameObject.SetActive(false);
         Scores.SetActive(true);
         ScoresVal.SetActive(true);
         leaderboardLoaded = true;

    }

    void SetScoreLabel(string[] data, int scoreIndex, int rankIndex, int nameIndex)
    {
        // An entry is shown only when both its rank and its name are present; otherwise the row is
        // blanked.
        if (data[rankIndex] != null && data[nameIndex] != null)
        {
            scores[scoreIndex].text = data[rankIndex] + ". " + data[nameIndex];
            if (scores[scoreIndex].text.Length > 23)
            {
                // Labels longer than 23 characters are replaced by ShortenTo(20).
                scores[scoreIndex].text = scores[scoreIndex].text.ShortenTo(20);
            }
        }
        else
        {
            scores[scoreIndex].text = string.Empty;
        }
    }

    void SetScoreValLabel(string[] data, int scoreIndex, int valIndex)
    {
        if (data[valIndex] != null)
        {
            scoresVals[scoreIndex].text = data[valIndex];
        }
        else
        {
            scoresVals[scoreIndex].text = string.Empty;
        }
    }

    public void DisableNotLoggedObj()
    {
        // Once scores have loaded, a later sign-in callback does not restart loading or re-request
        // data.
        if (leaderboardLoaded)
        {
            return;
        }
        instance.gpsNotLogged.SetActive(false);
        leaderboardText.text = "Leaderboard";
        Loader.gameObject.SetActive(true);
        StartCoroutine("Loading");
        SetPlayerScore();
        SetLeaderboards();
    }

    /// <summary>
    /// Runs once: it resets the text and adds three dots over about one second. It does not loop.
    /// </summary>
    IEnumerator Loading()
    {
        Loader.text = "Loading";
        Loader.text += ".";
        yield return new WaitForSeconds(0.5f);
        Loader.text += ".";
        yield return new WaitForSeconds(0.5f);
        Loader.text += ".";
        yield return new WaitForSeconds(0.5f);

    }

    void Update()
    {
        // Back and Shop are hidden whenever the rater panel is open.
        if (rater.activeSelf)
        {
            ButtonBack.SetActive(false);
            ButtonShop.SetActive(false);
        }
        else
        {
            ButtonBack.SetActive(true);
            ButtonShop.SetActive(true);
        }



        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }

        // Checked every frame, so losing the connection hides the scores and the leaderboard
        // button at once, even after loading.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            StopCoroutine("Loading");
            Loader.gameObject.SetActive(false);
            Scores.SetActive(false);
            ScoresVal.SetActive(false);
            Internet.SetActive(true);
            leaderboardText.gameObject.transform.parent.gameObject.SetActive(false);

        }
        else
        {
            // connected
            CheckState();
        }
    }

    /// <summary>
    /// Runs every frame while online, so the sign-in prompt and button label always follow the
    /// current authentication state.
    /// </summary>
    public void CheckState()
    {
        Internet.SetActive(false);

        if (GameServices.IsPlayerAuthenticated())
        {
            leaderboardText.text = "Leaderboard";
            gpsNotLogged.SetActive(false);
        }
        else
        {
            leaderboardText.text = "Login";
            gpsNotLogged.SetActive(true);
        }
        if (!leaderboardText.gameObject.transform.parent.gameObject.activeSelf)
        {
            leaderboardText.gameObject.transform.parent.gameObject.SetActive(true);
        }
    }

    void Back()
    {
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1) * 0.1f);
        Application.LoadLevel("AllSky");
    }

    void Shop()
    {
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1) * 0.1f);
        Application.LoadLevel("Shop");
    }
    void showrater()
    {
        show = raters.TryRatenoAD();
    }

    public static void NoUser()
    {
        // Marks the first run as done, pushes and saves the scores, then retries Init.
        PlayerPrefs.SetInt("FirstTime", 1);
        if (ScoresManager.SetScores != null)
        {
            ScoresManager.SetScores();
        }
        ScoresManager.Save();
        Init();
    }

    public static void UserExist()
    {
        // Only before the first run is marked done. It appends one random digit from 0 to 9
        // (Range's int maximum is exclusive) to the player name.
        if (PlayerPrefs.GetInt("FirstTime", 0) == 0)
        {
            ScoresManager.Player += UnityEngine.Random.Range(0, 10).ToString();  
            Init();
        }
    }

    public void TryAgain()
    {
        MoPubUniversal.DestroyBanner();
        GPSAndroid.HidePlusOne();
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1) * 0.1f);
        // Cleared before reloading "Surv" so player data is fetched again there.
        GPSCallback.playerDataReceived = false;
        Application.LoadLevel("Surv");
    }
}
