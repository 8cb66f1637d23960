/*
 * Decides when to show the app-rating prompt. Init runs a launch countdown kept in PlayerPrefs
 * under "Rate"; with the default of 0, the first launch already qualifies. TryShowing fails on its
 * first qualifying call in a session and only then sets canShow. The prompt can therefore appear
 * from a later call, at most once per session.
 */
using UnityEngine;

public static class RatingManager
{
	private const string prefsKey = "Rate";
	
	private static bool canShow;
	public static bool hasPlayedAGame;
	private static bool hasLaunchedEnoughTimes = false;
	public static bool hasRatedThisSession;
	
	private static string shopType = "AND";
	private static string samsungProductID = string.Empty;
	private static string manualMarketLink = "https://play.google.com/store/apps/details?id=com.zensazo_entertainment.deadshooter";
	
	public static void Init()
	{
		InitPlugin();
		int times = PlayerPrefs.GetInt(prefsKey, 0);
		
		if(times <= 0)
		{
			hasLaunchedEnoughTimes = true;
		}
		else
		{
			// Example: a stored 2 becomes 1 on this launch, 0 on the next, and the launch after
			// that qualifies.
			--times;
		}
		
		PlayerPrefs.SetInt(prefsKey, times);
	}
	
	public static bool TryShowing()
	{
		if(hasLaunchedEnoughTimes && !hasRatedThisSession && canShow)
		{
			hasRatedThisSession = true;
			PlayerPrefs.SetInt(prefsKey, 0);
			return Show();
		}
		// Set on any failed attempt, so the earliest possible prompt is the second call.
		canShow = true;
		return false;
	}
	
	private static void InitPlugin()
	{
	}
	
	public static bool Show()
	{
		bool shown = false;
		
		// Uses the store link when the string is non-empty; otherwise it falls back to the shop
		// type and product ID.
		if(string.IsNullOrEmpty(manualMarketLink))
		{
			shown = RatingAndroid.Show(shopType , samsungProductID);
		}
		else
		{
			shown = RatingAndroid.ShowWithManualLink(manualMarketLink);
		}
		
		return shown;
	}
}
