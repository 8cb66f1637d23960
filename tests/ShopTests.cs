/*
 * Tests the shop: the all-slots purchase with payments failing and then succeeding, its restore,
 * the rewarded video unlocking the next gun, and the empty panel with Escape. The constructor runs
 * ShopManager.Init, wires a ShopManager and a ShopUI to placeholder objects, then runs one frame
 * so both have started before each test.
 */
using Unibill;
using UnityEngine;
using Xunit;

public class ShopTests : Scene
{
    ShopManager shop;
    ShopUI ui;

    public ShopTests()
    {
        ShopManager.Init();
        shop = Make<ShopManager>(s => { s.AllSlotsPrice = Text(); });
        ui = Make<ShopUI>(u =>
        {
            u.All = new GameObject("All");
            u.IV = new GameObject("IV");
            u.empty = new GameObject("Empty");
            u.empty.SetActive(false);
        });
        Host.Frame();
    }

    [Fact]
    public void BuyingAllSlotsFailsUnpaidAndWithPaymentTurnsAdsOffAndRestoreBringsItBack()
    {
        // $1.99 is the text the price label is expected to show after the first frame.
        Assert.Equal("$1.99", shop.AllSlotsPrice.text);
        var buy = Button(shop, "BuyAll");
        // Payments fail unless paymentsSucceed is set, so this first click leaves Buy at 0 and the
        // All panel shown.
        Click(buy);
        Assert.Equal(0, PlayerPrefs.GetInt("Buy"));
        Assert.True(ui.All.activeSelf);

        Unibiller.paymentsSucceed = true;
        Click(buy);
        // One extra frame after the successful click before Buy and the hidden panel are checked.
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Buy"));
        Assert.False(ui.All.activeSelf);

        // Prefs are wiped so Buy returning to 1 can only come from Restore.
        PlayerPrefs.DeleteAll();
        Make<RestoreIOS>().Restore();
        Assert.Equal(1, PlayerPrefs.GetInt("Buy"));
    }

    [Fact]
    public void TheVideoUnlocksTheNextGunOnceItShowsAndNothingOffline()
    {
        // Owning Gun1 makes Gun2 the next unlock; it is expected only after half a second, not on
        // the click's frame.
        PlayerPrefs.SetInt("Gun1", 1);
        MoPubUniversal.RequestVideoInterstitial(AdManager.videoId);
        var video = Button(shop, "BuyAdColony");
        Click(video);
        Assert.Equal(0, PlayerPrefs.GetInt("Gun2"));
        Host.Seconds(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("Gun2"));

        MoPubUniversal.RequestVideoInterstitial(AdManager.videoId);
        // Offline, a second requested video leaves Gun3 locked even after a full second.
        Application.internetReachability = NetworkReachability.NotReachable;
        Click(video);
        Host.Seconds(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Gun3"));
    }

    [Fact]
    public void EveryItemOwnedShowsTheEmptyPanelAndEscapeGoesBack()
    {
        // Buy and the three guns set to 1 count as everything owned.
        foreach (var key in new[] { "Buy", "Gun1", "Gun2", "Gun3" }) PlayerPrefs.SetInt(key, 1);
        Host.Press(KeyCode.Escape);
        // One frame shows the empty panel in place of IV, and the Escape press loads Mainmenu.
        Host.Frame();
        Assert.True(ui.empty.activeSelf);
        Assert.False(ui.IV.activeSelf);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }
}
