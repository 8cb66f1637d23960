// Stand-in for the Play Games sign-in and leaderboard plug-in, the Java class
// com.tb.gps.MainActivity that GPSAndroid reaches through AndroidJavaClass. No service is
// reached: sign-in works for the device's player while online, scores are kept here per
// leaderboard, and replies go to the callback object as UnitySendMessage would, next frame.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.tb.gps
{
    public static class MainActivity
    {
        public static string playerName = "Player";
        public static bool plusOneShown;

        static string callbackName;
        static bool signedIn;
        static string[] leaderboardData;
        static string lastLeaderboard;
        static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        /// <summary>Another player's score, as the service holds it; the host or a test adds it.</summary>
        public static void AddScore(string leaderboardId, string name, long score)
        {
            Dictionary<string, long> board;
            if (!boards.TryGetValue(leaderboardId, out board)) boards[leaderboardId] = board = new Dictionary<string, long>();
            long best;
            if (!board.TryGetValue(name, out best) || score > best) board[name] = score;
        }

        public static void _setCallbackGameObjectName(string name)
        {
            callbackName = name;
        }

        public static bool _isSignedIn()
        {
            return signedIn;
        }

        public static bool _isConnected()
        {
            return signedIn;
        }

        public static void _signIn()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Host.SendMessageNextFrame(callbackName, "GPSSignInError", "Network error");
                return;
            }
            signedIn = true;
            Host.SendMessageNextFrame(callbackName, "GPSSignedIn", "");
        }

        public static void _signOut()
        {
            signedIn = false;
            Host.SendMessageNextFrame(callbackName, "GPSSignedOut", "");
        }

        public static void _showAchievs()
        {
            UnityEngine.Debug.Log("Play Games shows the achievements");
        }

        public static void _showLeaderboards()
        {
            UnityEngine.Debug.Log("Play Games shows the leaderboards");
        }

        public static void _reportScore(string leaderboardId, long score)
        {
            if (signedIn) AddScore(leaderboardId, playerName, score);
        }

        public static void _reportAchiev(string achievId)
        {
            if (signedIn) UnityEngine.Debug.Log("Play Games achievement " + achievId);
        }

        public static void _showPlusOne()
        {
            plusOneShown = true;
        }

        public static void _hidePlusOne()
        {
            plusOneShown = false;
        }

        public static string _getPlayerName()
        {
            return playerName;
        }

        /// <summary>
        /// Ranks the board and keeps count entries, the top ones or those around the player, as
        /// count x 3 strings: name at 3k, value at 3k+1, rank at 3k+2, null where no entry is.
        /// </summary>
        public static void _getData(string leaderboardId, int count, bool getTop)
        {
            lastLeaderboard = leaderboardId;
            var ranked = Ranked(leaderboardId);
            int start = 0;
            if (!getTop)
            {
                int player = ranked.FindIndex(e => e.Key == playerName);
                start = System.Math.Max(0, System.Math.Min(player - count / 2, ranked.Count - count));
            }
            leaderboardData = new string[count * 3];
            for (int k = 0; k < count && start + k < ranked.Count; k++)
            {
                leaderboardData[3 * k] = ranked[start + k].Key;
                leaderboardData[3 * k + 1] = ranked[start + k].Value.ToString();
                leaderboardData[3 * k + 2] = (start + k + 1).ToString();
            }
            Host.SendMessageNextFrame(callbackName, "LoadingLeaderboardDataFinished", "");
        }

        public static string[] _getLeaderboardDataUnity()
        {
            return leaderboardData;
        }

        /// <summary>The player's own entry on the last board asked for: id, name, value, rank.</summary>
        public static string[] _getPlayerData()
        {
            var ranked = Ranked(lastLeaderboard);
            int player = ranked.FindIndex(e => e.Key == playerName);
            if (player < 0) return new[] { lastLeaderboard, playerName, null, null };
            return new[] { lastLeaderboard, playerName, ranked[player].Value.ToString(), (player + 1).ToString() };
        }

        static List<KeyValuePair<string, long>> Ranked(string leaderboardId)
        {
            Dictionary<string, long> board;
            if (leaderboardId == null || !boards.TryGetValue(leaderboardId, out board)) return new List<KeyValuePair<string, long>>();
            return board.OrderByDescending(e => e.Value).ToList();
        }
    }
}
