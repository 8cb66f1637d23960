/*
 * Runs the boot: Loader, AdManager and BridgeHandler are made, one frame runs, the privacy popup
 * is closed and ten seconds pass. The tests check that Mainmenu is loaded and the loader is gone,
 * and that the entry ad and banner show only when ads are not bought. Without the popup closing,
 * twenty seconds leave the loader in place and no level is loaded.
 */
using UnityEngine;
using Xunit;

public class BootTests : Scene
{
    Loader Boot()
    {
        var loader = Make<Loader>(l => l.loading = Text());
        Make<AdManager>();
        Make<BridgeHandler>();
        Host.Frame();
        MIVEFEN.Other.Info.PrivacyPolicy.Close();
        Host.Seconds(10);
        return loader;
    }

    [Fact]
    public void AfterThePopupClosesMainmenuLoadsTheEntryAdShowsAndTheBannerComes()
    {
        Boot();

        Assert.Equal("Mainmenu", Application.loadedLevelName);
        Assert.True(Loader.instance == null);
        Assert.True(Logged("MoPub shows interstitial " + AdManager.entryInterstitial));
        Assert.Equal(AdManager.banerPhone, MoPubUniversal.banner);
        // Four local notifications are scheduled during the boot.
        Assert.Equal(4, NotificationsAndroid.scheduled.Count);
    }

    [Fact]
    public void WithAdsBoughtNeitherTheInterstitialNorTheBannerShows()
    {
        PlayerPrefs.SetInt("Buy", 1);

        Boot();

        Assert.Equal("Mainmenu", Application.loadedLevelName);
        Assert.DoesNotContain(Host.log, l => l.StartsWith("MoPub shows"));
        Assert.Null(MoPubUniversal.banner);
    }

    [Fact]
    public void AnEntryAdLoadedAfterMainmenuShowsWithoutWaitingOutTheTimeout()
    {
        // Offline at start the entry ad cannot load; requested once online after a second, it
        // shows within 3.5 seconds and the loader is gone.
        Application.internetReachability = NetworkReachability.NotReachable;
        Make<Loader>(l => l.loading = Text());
        Make<AdManager>();
        Host.Frame();
        MIVEFEN.Other.Info.PrivacyPolicy.Close();
        Host.Seconds(1);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        MoPubUniversal.RequestInterstitial(AdManager.entryInterstitial);
        Host.Seconds(3.5f);

        Assert.True(Logged("MoPub shows interstitial " + AdManager.entryInterstitial));
        Assert.True(Loader.instance == null);
    }

    [Fact]
    public void TheBootWaitsForThePrivacyPopup()
    {
        Make<Loader>(l => l.loading = Text());
        Host.Seconds(20);

        Assert.Equal("", Application.loadedLevelName);
        Assert.True(Loader.instance != null);
    }
}
