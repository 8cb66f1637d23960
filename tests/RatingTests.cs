/*
 * Tests the rating prompt and the interstitial between scenes: when the rate request shows, how
 * the rater's buttons and Escape record the rating and leave, and how the final-score screen hides
 * its buttons around the rater. Objects come from Make, and frames, time and input are driven
 * through Host.
 */
using UnityEngine;
using Xunit;

public class RatingTests : Scene
{
    /// <summary>
    /// Builds an AppRater with placeholder Thanks and Main objects; exit becomes sceneexit, and the
    /// tests pass either a scene name or the text "null".
    /// </summary>
    AppRater Rater(string exit)
    {
        return Make<AppRater>(r => { r.Thanks = new GameObject("Thanks"); r.Main = new GameObject("Main"); r.sceneexit = exit; });
    }

    [Fact]
    public void TheRaterWaitsForTheLaunchCountdownThenShowsOnceASession()
    {
        // With Rate at 1, the first Init and its two tries show nothing; only after the second
        // Init does a try open the store page.
        PlayerPrefs.SetInt("Rate", 1);
        RatingManager.Init();
        Assert.False(RatingManager.TryShowing());
        Assert.False(RatingManager.TryShowing());

        RatingManager.Init();
        Assert.True(RatingManager.TryShowing());
        Assert.Contains(Host.log, l => l.StartsWith("Opens https://play.google.com/"));
        // A second try in the same session returns false.
        Assert.False(RatingManager.TryShowing());

        var rater = Rater("null");
        // TryRate succeeds once and is expected to set the interstitial flag; after Rated, even
        // clearing sesionshow does not let it succeed again.
        Assert.True(rater.TryRate());
        Assert.False(rater.TryRate());
        Assert.True(AdMobUniversal.canShowInterstitial);
        AppRater.sesionshow = false;
        AppRater.Rated();
        Assert.False(rater.TryRate());
    }

    [Fact]
    public void BetweenScenesAnInterstitialShowsEveryOtherTimeThenMainmenuLoads()
    {
        Make<BridgeHandler>();
        for (int i = 0; i < 3; i++)
        {
            // Three passes each request an interstitial and load Mainmenu after 1.1 seconds, but
            // only two shows are expected in total.
            MoPubUniversal.RequestInterstitial(AdManager.gameInterstitial);
            Make<BetweenScenes>();
            Host.Seconds(1.1f);
            Assert.Equal("Mainmenu", Application.loadedLevelName);
            // Cleared so the next pass's check needs a fresh load.
            Application.loadedLevelName = "";
        }
        Assert.Equal(2, Host.log.FindAll(l => l == "MoPub shows interstitial " + AdManager.gameInterstitial).Count);
    }

    [Fact]
    public void EscapeClosesTheShownRaterAndBackLoadsItsExitScene()
    {
        Make<GameController>();
        var rater = Rater("AllSky");
        rater.gameObject.SendMessage("Show");
        // Escape while the rater is shown hides it, clears Global.Back and loads AllSky.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.False(rater.gameObject.activeSelf);
        Assert.Null(Global.Back);
        Assert.Equal("AllSky", Application.loadedLevelName);

        // Built with a "null" exit, yet after YesRate the level name is still AllSky, and rated is
        // 1.
        var yes = Rater("null");
        yes.gameObject.SendMessage("Show");
        Click(Button(yes, "YesRate"));
        Assert.Null(Global.Back);
        Assert.Equal("AllSky", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
    }

    [Fact]
    public void NoRecordsRatedAndShowsThanksWhileBackAndShopHide()
    {
        var rater = Rater("null");
        var final = Make<NormalFinalScore>(f =>
        {
            f.rater = rater.gameObject;
            f.ButtonBack = new GameObject("Back");
            f.ButtonShop = new GameObject("Shop");
        });
        // After one frame, with the rater active, the shop button is expected hidden.
        Host.Frame();
        Assert.False(final.ButtonShop.activeSelf);

        rater.gameObject.SendMessage("Show");
        Click(Button(rater, "NoRate"));
        Assert.Null(Global.Back);
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        Assert.True(rater.Thanks.activeSelf);
        Assert.False(rater.Main.activeSelf);

        // Hiding the rater lets the next frame bring the back button back.
        rater.gameObject.SetActive(false);
        Host.Frame();
        Assert.True(final.ButtonBack.activeSelf);
    }
}
