/*
 * Builds a MenuController with two button objects and inactive options and exit popups, then
 * initializes GameServices and runs a frame, after which the phone banner is up. The tests press
 * its buttons with Click and the escape key with the host, then check the banner, the loaded
 * level, the popups, Global.Back and the click sound played at volume 0.1.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    MenuController menu;
    GameObject[] buttons;

    public MenuTests()
    {
        buttons = new[] { new GameObject("Play"), new GameObject("Options") };
        menu = Make<MenuController>(m =>
        {
            m.btns = buttons;
            m.menuSound = new AudioClip { name = "click" };
            m.Optionspop = new GameObject("Optionspop");
            m.Exitpop = new GameObject("Exitpop");
            m.Optionspop.SetActive(false);
            m.Exitpop.SetActive(false);
        });
        GameServices.Init();
        Host.Frame();
    }

    /// <summary>
    /// Each menu method and the level it loads.
    /// </summary>
    [Theory]
    [InlineData("Survival", "Surv")]
    [InlineData("Normal", "Demo")]
    [InlineData("Shop", "Shop")]
    [InlineData("Beasts", "Beasts")]
    public void EachButtonDropsTheBannerAndLoadsItsLevelWithTheClick(string method, string level)
    {
        Assert.Equal(AdManager.banerPhone, MoPubUniversal.banner);

        Click(Button(menu, method));

        Assert.Null(MoPubUniversal.banner);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.True(Logged("Plays click at volume 0.1"));
    }

    [Fact]
    public void LeaderBoardSignsInWhenSignedOutAndShowsTheBoardsWhenSignedIn()
    {
        // The first click only signs in, which completes a frame later; the second click, signed
        // in, opens the leaderboards.
        var leaderBoard = Button(menu, "LeaderBoard");
        Click(leaderBoard);
        Host.Frame();
        Assert.True(GameServices.IsPlayerAuthenticated());
        Assert.False(Logged("Play Games shows the leaderboards"));

        Click(leaderBoard);
        Assert.True(Logged("Play Games shows the leaderboards"));
    }

    [Fact]
    public void EscapeOpensAndClosesTheExitPopupAndTheOptionsPopupAndExitQuits()
    {
        // Escape opens the exit popup and hides the menu buttons; a second escape closes it, shows
        // them again and leaves Global.Back null.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.Exitpop.activeSelf);
        Assert.False(buttons[0].activeSelf);

        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.Exitpop.activeSelf);
        Assert.True(buttons[1].activeSelf);
        Assert.Null(Global.Back);

        // Options opens its popup, and escape closes it without opening the exit popup.
        Click(Button(menu, "Options"));
        Assert.True(menu.Optionspop.activeSelf);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.Optionspop.activeSelf);
        Assert.False(menu.Exitpop.activeSelf);
        Assert.Null(Global.Back);

        // Exit sets the host's quit flag.
        Click(Button(menu, "Exit"));
        Assert.True(Host.quit);
    }
}
