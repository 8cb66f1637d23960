/*
 * Tests score sending: a survival score reported before sign-in reaching the leaderboard
 * afterwards, the end screen sending a nonzero score once, and the leaderboard button's offline
 * popup. SetScores is replaced with a counter so sends can be counted.
 */
using UnityEngine;
using Xunit;

public class ScoresTests : Scene
{
    [Fact]
    public void AScoreReportedSignedOutIsSentOnceSignInSucceeds()
    {
        GameServices.Init();
        Make<BridgeHandler>().ReportSurvivalScore(420);
        GameServices.AuthenticatePlayer();
        Host.Frame();

        // The entry read back holds the 420 that was reported before sign-in.
        GPSAndroid.GetData(GameServices.leaderboardID, 1, true);
        Assert.Equal(new[] { "Player", "420", "1" }, GPSAndroid.GetLeaderboardData());
    }

    [Fact]
    public void TheEndScreenSendsItsScoreOnceAndNeverZero()
    {
        int sent = 0;
        ScoresManager.SetScores = () => sent++;
        var end = Make<EndSurvController>(e => e.score = Text("0"));
        // With the label at 0, two frames pass without a send; once it reads 150, two more frames
        // give exactly one send and a Score of 150.
        Host.Frames(2);
        Assert.Equal(0, sent);

        end.score.text = "150";
        Host.Frames(2);
        Assert.Equal(1, sent);
        Assert.Equal(150, ScoresManager.Score);
    }

    [Fact]
    public void ALeaderboardClickOfflineOpensTheNoInternetPopupAndItsCloseHidesIt()
    {
        var click = Make<LeaderboardClick>(l => l.noInternetNew = new GameObject("NoInternet"));
        click.noInternetNew.SetActive(false);
        Application.internetReachability = NetworkReachability.NotReachable;

        // Host.Click with no frame after it, so the popup is expected open straight from the
        // click.
        Host.Click(click.gameObject);
        Assert.True(click.noInternetNew.activeSelf);
        click.CloseInternetPopup();
        Assert.False(click.noInternetNew.activeSelf);
    }
}
