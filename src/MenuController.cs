/*
 * Runs the main menu: Start shows a banner only when Loader.instance is null, requests an
 * interstitial and reports menu entry to analytics. Escape goes through the shared Global.Back
 * delegate, so whichever popup subscribed last is closed by the next Escape press. With no
 * subscriber, Escape opens the exit popup. The other menu actions play the menu click and load a
 * scene, and the scene loads also destroy the banner first.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{

    public GameObject[] btns;
    public AudioClip menuSound;

    public GameObject Optionspop;
    public GameObject Exitpop;

    // Use this for initialization
    void Start()
    {
		// The banner is only created when Loader.instance is null.
		if(Loader.instance == null)
			AdManager.CreateBanner();

		MoPubUniversal.RequestInterstitial(AdManager.gameInterstitial);
		AnalyticsManager.EnteredMenu();
    }
    

    // Update is called once per frame
    void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// When a popup has subscribed, Escape only invokes it, and the return stops the same
			// press from also opening the exit popup.
			if(Global.Back!=null){
				Global.Back();
				return;
			}
				
			for (int i = 0; i<btns.Length; i++) {
				btns[i].SetActive(false);
			}
			Exitpop.SetActive(true);
			// Resume is subscribed here so the next Escape closes the exit popup through the
			// branch above.
			Global.Back += Resume;
		}
    }

    void Exit()
    {
        Application.Quit();
    }

    void Resume()
    {
		// Unsubscribing first lets Global.Back become null again, so a later Escape reopens the
		// exit popup instead of calling Resume.
		Global.Back -= Resume;

        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].SetActive(true);
        }
		Exitpop.SetActive(false);
    }
    void Survival()
    {
        MoPubUniversal.DestroyBanner();
        GPSAndroid.HidePlusOne();
        // Only the survival path clears GPSCallback.playerDataReceived before its scene loads.
        GPSCallback.playerDataReceived = false;
        // The click volume is effectVolume scaled by 0.1: the default of 1 gives 0.1, and a stored
        // 0.5 gives 0.05.
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);
        Application.LoadLevel("Surv");
    }

    void Normal()
    {
        MoPubUniversal.DestroyBanner();
        GPSAndroid.HidePlusOne();
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);
        Application.LoadLevel("Demo");
    }

    void Shop()
    {
        MoPubUniversal.DestroyBanner();
        GPSAndroid.HidePlusOne();
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);
        Application.LoadLevel("Shop");
    }

    void LeaderBoard()
    {
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);
        RankingAction();

    }

    void RankingAction()
    {
        // If the player is not signed in, this call only starts authentication and does not show
        // leaderboards, so the player has to press again.
        if (GameServices.IsPlayerAuthenticated())
        {
            
            GameServices.ShowLeaderboards();
        }
        else
        {
            GameServicesNotAuthd();
        }
    }

    void GameServicesNotAuthd()
    {
        GameServices.AuthenticatePlayer();
    }

    void Beasts()
    {

        MoPubUniversal.DestroyBanner();
        GPSAndroid.HidePlusOne();
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);
        Application.LoadLevel("Beasts");
    }

    void Options()
    {   
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);

		if(ScoresManager.GetName!=null)
			ScoresManager.GetName();

		Optionspop.SetActive(true);

		// Each Options call adds one subscription and OptionsBack removes one, so the two calls
		// must stay paired.
		Global.Back += OptionsBack;
    }

	void OptionsBack(){
		AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);

		Global.Back -= OptionsBack;
		Optionspop.SetActive(false);

		// GetName and HideName are delegates that may have no subscribers, so each is checked for
		// null before it is invoked.
		if(ScoresManager.HideName!=null)
			ScoresManager.HideName();
	}
}
