/*
 * Checks the player name kept in prefs: that it survives a save and reload, that a first run tags
 * the typed name with one digit and sends scores, and that a later call adds no further digit.
 */
using UnityEngine;
using Xunit;

public class NameTests : Scene
{
    [Fact]
    public void TheNameSavesAndLoadsAndNewNameMarksTheFirstRunAgain()
    {
        PlayerPrefs.SetInt("FirstTime", 1);
        ScoresManager.Player = "Ann";
        ScoresManager.NewName();
        ScoresManager.Player = "Bob";
        ScoresManager.Load();
        Assert.Equal("Ann", ScoresManager.Player);
        // The flag set to 1 above is expected back at 0 once NewName and Load have run.
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
    }

    [Fact]
    public void TheFirstRunAppendsOneDigitAndLaterRunsNone()
    {
        GameServices.Init();
        BoardTests.Board();
        ScoresManager.Player = "Ann";
        BoardUI.UserExist();
        Assert.Matches("^Ann[0-9]$", ScoresManager.Player);

        int sent = 0;
        ScoresManager.SetScores = () => sent++;
        BoardUI.NoUser();
        Assert.Equal(1, sent);
        Assert.Equal(ScoresManager.Player, PlayerPrefs.GetString("PlayerName"));

        BoardUI.UserExist();
        // Length 4 is "Ann" plus the single digit from the first call, so this second call added
        // nothing.
        Assert.Equal(4, ScoresManager.Player.Length);
    }
}
