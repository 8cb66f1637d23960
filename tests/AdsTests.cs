/*
 * Drives AdManager on the test host's simulated clock and reads back what it asked of
 * MoPubUniversal and AdMobUniversal: which interstitial and video units it requests and when,
 * which banner unit it picks, and whether its private locked flag is set. Each test starts from
 * Make<AdManager>() and moves time on with Host.Seconds or Host.Frame, so each assertion depends
 * on the steps before it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AdsTests : Scene
{
    /// <summary>
    /// Reads the private instance field by reflection; if the field is renamed, GetField returns
    /// null and this line throws.
    /// </summary>
    static bool Locked(AdManager ads)
    {
        return (bool)typeof(AdManager).GetField("locked", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);
    }

    [Fact]
    public void AwakeRequestsTheEntryAdAndVideoThenTheRefreshRequestsOnlyWhatIsNotLoaded()
    {
        Make<AdManager>();
        // Creating the component alone issues exactly these two requests, in this order, before
        // any time passes.
        Assert.Equal(new[] { AdManager.entryInterstitial, AdManager.videoId }, MoPubUniversal.requests);

        // Nothing more is requested by 9.9 seconds; the next 0.2 seconds cross the point where the
        // game interstitial is requested.
        Host.Seconds(9.9f);
        Assert.Equal(2, MoPubUniversal.requests.Count);
        Host.Seconds(0.2f);
        Assert.Equal(AdManager.gameInterstitial, MoPubUniversal.requests.Last());

        // Once the game unit is shown, one more request for it follows within 8 seconds, while the
        // entry ad and the video are not requested again.
        MoPubUniversal.ShowInterstitial(AdManager.gameInterstitial);
        Host.Seconds(8);
        Assert.Equal(new[] { AdManager.entryInterstitial, AdManager.videoId, AdManager.gameInterstitial, AdManager.gameInterstitial }, MoPubUniversal.requests);
    }

    [Fact]
    public void TheBannerIsThePhoneOrTabletUnitUnlessBoughtAndAConnectivityChangeDropsIt()
    {
        Make<AdManager>();
        AdManager.CreateBanner();
        Assert.Equal(AdManager.banerPhone, MoPubUniversal.banner);

        // Changing reachability alone drops the banner, with no further call into AdManager.
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.Null(MoPubUniversal.banner);

        // 2048x1536 at 264 dpi, about 9.7 inches diagonally, selects the tablet unit; the default
        // screen gave the phone unit.
        Screen.width = 2048;
        Screen.height = 1536;
        Screen.dpi = 264;
        AdManager.CreateBanner();
        Assert.Equal(AdManager.banerTablet, MoPubUniversal.banner);

        MoPubUniversal.DestroyBanner();
        // With the "Buy" preference at 1, CreateBanner creates no banner at all.
        PlayerPrefs.SetInt("Buy", 1);
        AdManager.CreateBanner();
        Assert.Null(MoPubUniversal.banner);
    }

    [Fact]
    public void RequestAgainLeavesOnePendingUnlockAndNoneAfterAPurchase()
    {
        var ads = Make<AdManager>();
        // One call, 20 seconds, then two calls: the lock is still set right after, clears within
        // the next 10.1 seconds and stays clear, so the repeated calls leave a single pending
        // unlock.
        ads.RequestAgain();
        Host.Seconds(20);
        ads.RequestAgain();
        ads.RequestAgain();
        Assert.True(Locked(ads));
        Host.Seconds(10.1f);
        Assert.False(Locked(ads));
        Host.Seconds(30);
        Assert.False(Locked(ads));

        // After a purchase RequestAgain sets the lock, and it is still set 31 seconds later.
        PlayerPrefs.SetInt("Buy", 1);
        ads.RequestAgain();
        Host.Seconds(31);
        Assert.True(Locked(ads));
    }

    [Fact]
    public void AdMobStartedByAdManagerTurnsReadyOnAReceivedAdAndACloseRequestsTheGameAdAgain()
    {
        var ads = Make<AdManager>();
        // Creating AdManager also starts AdMob with its publisher id.
        Assert.Equal(AdManager.publisherId, AdMobAndroid.publisherId);
        // With the delay set to 4, showing the AdMob interstitial copies 4 into interstitialDelay.
        AdManager.inGameInterstitialDelay = 4;

        AdMobUniversal.RequestInterstitial(AdManager.gameInterstitial);
        Assert.False(AdMobUniversal.IsInterstitialReady());
        // The ad counts as received one frame after the request, not within the same call.
        Host.Frame();
        Assert.True(AdMobUniversal.IsInterstitialReady());

        // Showing needs canShowInterstitial; the show clears both that flag and the ready state,
        // and the close requests the game unit again so it is ready one frame later.
        AdMobUniversal.canShowInterstitial = true;
        AdMobUniversal.ShowInterstitial();
        Host.Frame();
        Assert.True(Logged("AdMob shows interstitial"));
        Assert.False(AdMobUniversal.IsInterstitialReady());
        Assert.False(AdMobUniversal.canShowInterstitial);
        Assert.Equal(4, AdManager.interstitialDelay);
        Host.Frame();
        Assert.True(AdMobUniversal.IsInterstitialReady());

        // Offline, the request fails, nothing becomes ready and the manager locks; back online, 31
        // seconds are enough for a retry to make the ad ready.
        Application.internetReachability = NetworkReachability.NotReachable;
        AdMobUniversal.RequestInterstitial(AdManager.gameInterstitial);
        Host.Frame();
        Assert.False(AdMobUniversal.IsInterstitialReady());
        Assert.True(Locked(ads));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Host.Seconds(31);
        Assert.True(AdMobUniversal.IsInterstitialReady());
    }
}
