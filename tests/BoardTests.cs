/*
 * Tests the leaderboard screen BoardUI against scores fed in through MainActivity.AddScore and
 * sign-in through GameServices. Each test builds the board through Board(), which gives every
 * field a fresh object, then steps frames: the board first fills the rows around the player and a
 * frame later the top rows, or it shows the login or offline state. The constructor creates a
 * BridgeHandler and initializes GameServices before every test.
 */
using com.tb.gps;
using UnityEngine;
using Xunit;

public class BoardTests : Scene
{
    BridgeHandler bridge;

    public BoardTests()
    {
        bridge = Make<BridgeHandler>();
        GameServices.Init();
    }

    /// <summary>
    /// Wires eight name rows, eight value rows and every panel; leaderboardText is parented under a
    /// separate button object because the offline test checks that parent's active state, and the
    /// rater starts inactive.
    /// </summary>
    internal static BoardUI Board()
    {
        var button = new GameObject("LeaderboardButton");
        return Make<BoardUI>(b =>
        {
            b.scores = new TextMesh[8];
            b.scoresVals = new TextMesh[8];
            for (int i = 0; i < 8; i++)
            {
                b.scores[i] = Text();
                b.scoresVals[i] = Text();
            }
            b.Loader = Text();
            b.Scores = new GameObject("Scores");
            b.ScoresVal = new GameObject("ScoresVal");
            b.Internet = new GameObject("Internet");
            b.rater = new GameObject("Rater");
            b.rater.SetActive(false);
            b.ButtonBack = new GameObject("Back");
            b.ButtonShop = new GameObject("Shop");
            b.gpsNotLogged = new GameObject("NotLogged");
            b.playerScore = Text();
            b.leaderboardText = Text();
            b.leaderboardText.transform.parent = button.transform;
            b.menuSound = new AudioClip { name = "click" };
        });
    }

    /// <summary>
    /// Rival i gets 1000 - 100*i, so the scores are 1000, 900, 800 and so on, and Rival i holds
    /// rank i+1 among the rivals alone.
    /// </summary>
    static void Players(int count)
    {
        for (int i = 0; i < count; i++) MainActivity.AddScore(GameServices.leaderboardID, "Rival" + i, 1000 - i * 100);
    }

    /// <summary>
    /// Authentication completes one frame later, so the frame is stepped before ReportScore.
    /// </summary>
    static void SignIn(long score)
    {
        GameServices.AuthenticatePlayer();
        Host.Frame();
        GameServices.ReportScore(score);
    }

    [Fact]
    public void SignedInTheCentredThenTheTopRowsFillAndThePlayersRowTurnsRed()
    {
        // Rivals at 1000 to 600 and the player at 650 put the player 5th, between Rival3 at 700
        // and Rival4 at 600.
        Players(5);
        SignIn(650);
        bridge.SetPlayerScore(650);
        var board = Board();

        // After two frames only the centred block is filled: row 3 holds an ellipsis and rows 4 to
        // 7 show ranks 3 to 6, with the player in row 6.
        Host.Frames(2);
        Assert.Equal("...", board.scores[3].text);
        Assert.Equal(new[] { "3. Rival2", "4. Rival3", "5. Player", "6. Rival4" },
                     new[] { board.scores[4].text, board.scores[5].text, board.scores[6].text, board.scores[7].text });
        Assert.Equal("650", board.scoresVals[6].text);
        Assert.False(board.leaderboardLoaded);

        // One frame later the top rows take ranks 1 to 5, the player moves to row 4, rows past the
        // list are blanked and only the player's row is red.
        Host.Frame();
        Assert.Equal("1. Rival0", board.scores[0].text);
        Assert.Equal("5. Player", board.scores[4].text);
        Assert.Equal("", board.scores[6].text);
        Assert.Equal(Color.red, board.scores[4].color);
        Assert.Equal(Color.red, board.scoresVals[4].color);
        Assert.Equal(Color.white, board.scores[0].color);
        Assert.Equal("Your Score: 650", board.playerScore.text);
        Assert.True(board.Scores.activeSelf);
        Assert.False(board.Loader.gameObject.activeSelf);
        Assert.Equal("Leaderboard", board.leaderboardText.text);
    }

    [Fact]
    public void BelowRankEightThreeTopRowsFillTheCentredPlayerRowTurnsRedAndLongNamesAreShortened()
    {
        // The 5000 score puts the long name first, the rivals follow from rank 2, and the player's
        // 10 ranks last at 12.
        MainActivity.AddScore(GameServices.leaderboardID, "A very long player name here", 5000);
        Players(10);
        SignIn(10);
        var board = Board();

        Host.Frames(3);
        Assert.Equal(12, board.playerRank);
        // The name is cut to 17 characters, the three dots included.
        Assert.Equal("1. A very long pl...", board.scores[0].text);
        Assert.Equal("3. Rival1", board.scores[2].text);
        Assert.Equal("12. Player", board.scores[7].text);
        Assert.Equal(Color.red, board.scores[7].color);
        Assert.Equal(Color.white, board.scores[6].color);
        Assert.True(board.leaderboardLoaded);
    }

    [Fact]
    public void SignedOutItShowsLoginAndSigningInFromThereLoadsTheBoard()
    {
        // Without sign-in the button reads Login and the not-logged panel replaces the score list.
        Players(3);
        var board = Board();
        Host.Frame();
        Assert.Equal("Login", board.leaderboardText.text);
        Assert.True(board.gpsNotLogged.activeSelf);
        Assert.False(board.Scores.activeSelf);

        // Signing in hides that panel at once; three more frames load the board with the player
        // 4th, behind the three rivals.
        SignIn(50);
        Assert.False(board.gpsNotLogged.activeSelf);
        Host.Frames(3);
        Assert.True(board.leaderboardLoaded);
        Assert.Equal("4. Player", board.scores[3].text);
    }

    [Fact]
    public void OfflineItHidesTheListsAndShowsNoInternet()
    {
        // Going offline before the board exists hides the lists and the leaderboard button's
        // parent; returning reachability is picked up on the next frame.
        SignIn(50);
        Application.internetReachability = NetworkReachability.NotReachable;
        var board = Board();
        Host.Frame();

        Assert.True(board.Internet.activeSelf);
        Assert.False(board.Scores.activeSelf);
        Assert.False(board.leaderboardText.transform.parent.gameObject.activeSelf);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Host.Frame();
        Assert.False(board.Internet.activeSelf);
        Assert.True(board.leaderboardText.transform.parent.gameObject.activeSelf);
    }

    /// <summary>
    /// Each row names a board button method and the level it loads.
    /// </summary>
    [Theory]
    [InlineData("Back", "AllSky")]
    [InlineData("Shop", "Shop")]
    [InlineData("TryAgain", "Surv")]
    public void TheButtonsLoadTheirLevels(string method, string level)
    {
        var board = Board();
        Host.Frame();
        Click(Button(board, method));
        Assert.Equal(level, Application.loadedLevelName);
    }
}
