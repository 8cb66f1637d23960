/*
 * Keeps one persistent ad object that starts AdMob and preloads the entry interstitial and the
 * video through MoPubUniversal in Awake. From 10 seconds after start it re-requests the game
 * interstitial and the video every 8 seconds whenever either is not ready. Static and instance
 * helpers show a phone or tablet banner and the game interstitial, and each one does nothing once
 * PlayerPrefs "Buy" is 1. RequestAgain and Req form a 30-second retry that AdMobUniversal triggers
 * after a failed interstitial load.
 */
using UnityEngine;


public class AdManager : MonoBehaviour
{
    public static string publisherId = "YOUR_PUBLISHER_ID";

    /// <summary>
    /// Ad unit ids; gameInterstitial is also read by AdMobUniversal and BridgeHandler, so changing
    /// it affects their requests and readiness checks.
    /// </summary>
    public static string entryInterstitial = "YOUR_ENTRY_INTERSTITIAL_AD_UNIT_ID";
    public static string gameInterstitial = "YOUR_GAME_INTERSTITIAL_AD_UNIT_ID";
    public static string videoId = "YOUR_VIDEO_AD_UNIT_ID";

    public static string banerPhone = "YOUR_PHONE_BANNER_AD_UNIT_ID";
    public static string banerTablet = "YOUR_TABLET_BANNER_AD_UNIT_ID";

    /// <summary>
    /// Assigned in Init; AdMobUniversal.InterstitialReceiveFailed dereferences it, so Awake must
    /// have run before any AdMob load fails.
    /// </summary>
    public static AdManager instance;

    private float timePassed;

    private bool once = false;

    /// <summary>
    /// AdMobUniversal.InterstitialClosed copies inGameInterstitialDelay into interstitialDelay
    /// after each closed interstitial.
    /// </summary>
    public static float entryInterstitialDelay;
    public static float inGameInterstitialDelay;
    public static float interstitialDelay;

    /// <summary>
    /// Set by RequestAgain and cleared only in Req. While set, further RequestAgain calls return,
    /// so at most one Req is pending.
    /// </summary>
    private bool locked;
    private float timeLimit = 5f;

    private float timeInterstitialLimit = 3f;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
		// On any connection-state event the current banner is destroyed, whatever the state string
		// says.
		MoPubUniversal.ConnectionAvailableStateEvent += HandleConnectionAvailableStateEvent;

        // Survives scene loads so the repeating Refresh and the singleton stay alive for the whole
        // session.
        DontDestroyOnLoad(gameObject);
        instance = this;
        AdMobUniversal.Init(publisherId);

        MoPubUniversal.RequestInterstitial(entryInterstitial);
        MoPubUniversal.RequestVideoInterstitial(videoId);
        // Invoke by name: Refresh must keep that exact name. The first call is 10 seconds after
        // start, then every 8 seconds.
        InvokeRepeating("Refresh", 10, 8);
    }

    private void HandleConnectionAvailableStateEvent(string obj)
    {
		MoPubUniversal.DestroyBanner();
	}
	
    void Refresh()
    {
        if (!MoPubUniversal.IsInterstitialReady(gameInterstitial))
        {
            MoPubUniversal.RequestInterstitial(gameInterstitial);
        }

        if (!MoPubUniversal.IsVideoInterstitialReady(videoId))
        {
            MoPubUniversal.RequestVideoInterstitial(videoId);
        }
    }

    public static void CreateBanner()
    {
        // A stored purchase ("Buy" == 1) suppresses banners. Any other value, including the
        // default 0, shows one.
        if (PlayerPrefs.GetInt("Buy", 0) != 1)
        {
            if (MoPubUniversal.IsTablet())
            {
                MoPubUniversal.CreateStandardBanner(banerTablet, MoPubAdPos.BottomCenter);
            }
            else
            {
                MoPubUniversal.CreateStandardBanner(banerPhone, MoPubAdPos.BottomCenter);
            }
        }
    }

    public void ShowInterstitialAfterDelay()
    {
        if (PlayerPrefs.GetInt("Buy", 0) != 1)
        {

            // Shows only with some network reachability and a game interstitial that MoPub reports
            // as loaded. Otherwise it silently skips.
            if (Application.internetReachability != NetworkReachability.NotReachable && MoPubUniversal.IsInterstitialReady(gameInterstitial))
            {
                MoPubUniversal.ShowInterstitial(gameInterstitial);
            }

        }
    }

    public void ButtonPressed()
    {
        if (PlayerPrefs.GetInt("Buy", 0) != 1)
        {
        }
    }

    public void RequestAgain()
    {
        if (locked)
        {
            return;
        }
		 // Locks before scheduling, so repeated failures within the 30-second window collapse into
		 // a single retry.
		 locked = true;
        Invoke("Req", 30);
    }

    /// <summary>
    /// Unlocks and requests the game interstitial again only while ads are on; after a purchase
    /// RequestAgain stays a no-op.
    /// </summary>
    private void Req()
    {
        if (PlayerPrefs.GetInt("Buy", 0) != 1)
        {
            locked = false;
            // This request goes through AdMobUniversal, whose loaded flag is separate from MoPub's
            // IsInterstitialReady used elsewhere in this class.
            AdMobUniversal.RequestInterstitial(gameInterstitial);
        }
    }

}
