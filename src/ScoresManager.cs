/*
 * Static holder for the player's name, score, rank, ten leaderboard rows and game mode string,
 * plus Action hooks that other code assigns. Save stores the name under "PlayerName" and flushes
 * PlayerPrefs; Load reads it back, defaulting to "Player". The Actions are null until assigned, so
 * they need null checks before invoking.
 */
using UnityEngine;

static public class ScoresManager 
{
	public static string Player = "Player";
	
   	public static int Score;
	public static int Rank;
	public static string[] board = new string[10];
	public static string boardPlayer;
	public static string game = "Survival";
	
	//delegates
	public static System.Action TakeScores;
	public static System.Action SetScores;
	public static System.Action TakeRank;
	public static System.Action TakePlayerScore;
	public static System.Action GetName;
	public static System.Action HideName;
	
	public static void Save()
	{
		PlayerPrefs.SetString("PlayerName",Player);
		PlayerPrefs.Save();
	}
	
	public static void NewName()
	{
		// Writes FirstTime = 0 together with the name in the same flush.
		PlayerPrefs.SetInt("FirstTime",0);
		Save();
	}
	
	public static void Load()
	{
		Player = PlayerPrefs.GetString("PlayerName","Player");
	}	
}
