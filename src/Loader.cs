/*
 * Runs the boot sequence. Awake sets the frame rate and sleep mode, initializes the ad, shop,
 * rating and analytics managers, plays the intro video and keeps this object alive across scenes;
 * Start loads scores and game services. Load waits for the privacy policy close event, then loads
 * the main menu asynchronously. It then waits for the entry interstitial, stops the video, shows
 * the ad if it is ready and destroys this object. Destroying the object creates the banner and
 * clears isLoading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loader : MonoBehaviour
{
    public TextMesh loading;

    private bool privacyPolicyClosed;

    public static GameObject instance;

    private float adLoadTimeout = 7f;

    public static bool isLoading = true;

    void Awake()
    {
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        instance = gameObject;

        // Load cannot proceed until this handler sets privacyPolicyClosed, whatever bool the event
        // passes.
        MIVEFEN.Other.Info.PrivacyPolicy.onClosed += OnClose;

        MoPubUniversal.Init();
        ShopManager.Init();
        RatingManager.Init();
        AnalyticsManager.Init();

        Debug.Log("DEB 1");

        if (VideoPlayer.Play != null) VideoPlayer.Play();

        Shader.WarmupAllShaders();

        // Kept alive so the coroutines keep running after Mainmenu replaces the boot scene.
        DontDestroyOnLoad(gameObject);

        Debug.Log("DEB 2");

        this.StartCoroutine(LoadingText);
    }

    void OnClose(bool b)
    {
        privacyPolicyClosed = true;
    }

    void Start()
    {
        Debug.Log("BUY = " + PlayerPrefs.GetInt("Buy"));
        ScoresManager.Load();

        Application.backgroundLoadingPriority = ThreadPriority.Low;
        Debug.Log("DEB 3");
        this.StartCoroutine(Load);

        GameServices.Init();

        Debug.Log("DEB 4");

        Notifications.Set();
    }

    IEnumerator Load()
    {
        while (!privacyPolicyClosed)
        {
            yield return null;
        }

        AsyncOperation asyncOp = Application.LoadLevelAsync("Mainmenu");
        Debug.Log("DEB 5");
        while (!asyncOp.isDone)
        {
            yield return null;
        }
        yield return this.StartCoroutine(WaitForInterstitialCache);
    }

    IEnumerator WaitForInterstitialCache()
    {
        float timeout = adLoadTimeout;

        Debug.Log("DEB 6");

        if (PlayerPrefs.GetInt("Buy", 0) == 0)
        {
            // The timeout counts down by frame time, so with adLoadTimeout at 7 the wait ends
            // after about 7 seconds even if no ad loads. Users with a non-zero "Buy" value skip
            // the wait entirely.
            while (!MoPubUniversal.IsInterstitialReady(AdManager.entryInterstitial) && timeout > 0f)
            {
                timeout -= Time.deltaTime;
                yield return null;
            }
        }

        yield return new WaitForSeconds(1f);

        if (VideoPlayer.Stop != null) VideoPlayer.Stop();

        yield return new WaitForSeconds(1f);

        Debug.Log("DEB 7 = " + MoPubUniversal.IsInterstitialReady(AdManager.entryInterstitial) + PlayerPrefs.GetInt("Buy", 0));

        // Checked again after the one-second pause, because the ad may have become ready in the
        // meantime.
        if (MoPubUniversal.IsInterstitialReady(AdManager.entryInterstitial) 
            && PlayerPrefs.GetInt("Buy", 0) == 0)
        {
            MoPubUniversal.ShowInterstitial(AdManager.entryInterstitial);
        }

        yield return new WaitForSeconds(1f);

        Destroy(gameObject);

        Debug.Log("DEB 8");
    }

    /// <summary>
    /// Runs when the object is destroyed, normally at the end of WaitForInterstitialCache. The
    /// banner therefore appears only after the entry ad step.
    /// </summary>
    void OnDestroy()
    {
        AdManager.CreateBanner();

        isLoading = false;
    }

    void LoadName()
    {
        Debug.Log("DEB 9");
        if (PlayerPrefs.GetInt("FirstTime", 0) == 0)
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            string defaultName = "Player" + Random.Range(0, 10);
        }
    }

    /// <summary>
    /// Appends a dot every half second to "Loading", then restarts itself as a new coroutine. The
    /// cycle ends only when the object is destroyed.
    /// </summary>
    IEnumerator LoadingText()
    {
        loading.text = "Loading";
        loading.text += ".";
        yield return new WaitForSeconds(.5f);
        loading.text += ".";
        yield return new WaitForSeconds(.5f);
        loading.text += ".";
        yield return new WaitForSeconds(.5f);
        this.StartCoroutine(LoadingText);
    }
}
