/*
 * Static bridge to AdMobAndroid that converts shared banner size and position enums to Android
 * ones and tracks whether an interstitial is loaded. Init subscribes once to AdMobAndroidManager's
 * events. The listeners update isInterstitialLoaded and re-raise the public events. A failed load
 * hands off to AdManager.instance.RequestAgain for a delayed retry. Closing an interstitial clears
 * canShowInterstitial, copies AdManager's in-game delay into interstitialDelay and immediately
 * requests the next game interstitial.
 */
using System;
using UnityEngine;

public static class AdMobUniversal
{

	#region AdMob Events


	// Fires after the ad request is successful
	public static event Action InterstitialReceivedEvent;

	// Fires after the ad request fails
	public static event Action<string> InterstitialReceiveFailedEvent;

	public static event Action InterstitialClosedEvent;

	#endregion

	/// <summary>
	/// True only between a received-ad event and the next request or close. It is one flag shared
	/// by all ad unit ids.
	/// </summary>
	private static bool isInterstitialLoaded;

	/// <summary>
	/// Only cleared here, when an interstitial closes.
	/// </summary>
	public static bool canShowInterstitial;

	/// <summary>
	/// Guards Init so a second call neither re-initialises AdMobAndroid nor adds duplicate event
	/// handlers.
	/// </summary>
	private static bool initialized;

	#region AdMob Setup Methods

	// Initializes AdMob once with the given publisher id.
	public static void Init (string publisherId)
	{
		if (!initialized) {
			ListenForEvents ();
			AdMobAndroid.init (publisherId);
			initialized = true;
		}
	}

	#endregion

	#region AdMob Banner Methods

	// Creates a banner using a custom banner size and screen location
	public static void CreateBanner (string adUnitId, AdMobAdType bannerType, AdMobAdPos position)
	{

		AdMobAndroid.createBanner (adUnitId, AdTypeToPlatformSpecific (bannerType), AdPosToPlatformSpecific (position));
	}

	// Creates a banner using the standard banner for the device
	public static void CreateStandardBanner (string adUnitId, AdMobAdPos position)
	{
		// Tablet size needs both a diagonal over 6 inches and a width over 728 pixels. Example:
		// 1536x2048 at 320 dpi is 4.8 by 6.4 inches, a diagonal of 8.0, and is wide enough, so it
		// gets Tablet728x90.
		AdMobAdType adType = GetScreenInchSize () > 6f && CanFitTabletBanner () ? AdMobAdType.Tablet728x90 : AdMobAdType.Phone320x50;
		AdMobAndroid.createBanner (adUnitId,AdTypeToPlatformSpecific(adType), AdPosToPlatformSpecific (position));
	}

	// Destroys the current banner
	public static void DestroyBanner ()
	{
		AdMobAndroid.destroyBanner ();
	}

	#endregion

	#region AdMob Interstitial Methods

	public static void RequestInterstitial (string adUnitId)
	{
		// Cleared before requesting, so IsInterstitialReady stays false until the received event
		// fires for this request.
		isInterstitialLoaded = false;
		AdMobAndroid.requestInterstital (adUnitId);
	}

	// Indicates whether the interstitial was successfully loaded
	public static bool IsInterstitialReady ()
	{
		return isInterstitialLoaded;
	}

	public static void ShowInterstitial ()
	{
		// Does not check IsInterstitialReady; callers must check first.
		AdMobAndroid.displayInterstital ();
	}

	#endregion

	// Listens for events that get fired from the platform specific AdMob Managers
	static void ListenForEvents ()
	{
		AdMobAndroidManager.interstitialReceivedAdEvent += InterstitialReceived;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += InterstitialReceiveFailed;
		AdMobAndroidManager.interstitialDismissingScreenEvent += InterstitialClosed;

	}




	#region Event Listeners

	static void InterstitialReceived ()
	{
		isInterstitialLoaded = true;
		if (InterstitialReceivedEvent != null)
			InterstitialReceivedEvent ();
	}

	static void InterstitialReceiveFailed (string error)
	{
		if (InterstitialReceiveFailedEvent != null)
			InterstitialReceiveFailedEvent (error);
	// Runs after the public failure event, and schedules a retry through AdManager 30 seconds
	// later.
	AdManager.instance.RequestAgain();
	}

	static void InterstitialClosed ()
		{
		// The shown ad is used up, so readiness drops until the new request below loads.
		isInterstitialLoaded = false;
		if (InterstitialClosedEvent != null)
			InterstitialClosedEvent ();
		
		canShowInterstitial = false;
		AdManager.interstitialDelay=AdManager.inGameInterstitialDelay;
		RequestInterstitial(AdManager.gameInterstitial);
		
		}

	#endregion



	// AdMob Util Methods
	static float GetScreenInchSize ()
	{
		float dpi = Screen.dpi;
		// Screen.dpi is 0 when the device cannot report it, so 170 dpi is assumed. Example:
		// 480x800 at 170 dpi gives about 2.82 by 4.71 inches, a diagonal of about 5.49, so a phone
		// banner.
		if (Mathf.Approximately (dpi, 0))
			dpi = 170;

		float inchHeight = Screen.height / dpi;
		float inchWidth = Screen.width / dpi;

		return Mathf.Sqrt (Mathf.Pow (inchHeight, 2) + Mathf.Pow (inchWidth, 2));
	}

	static bool CanFitTabletBanner ()
	{
		bool canFit = false;
		// Strictly greater: a screen exactly 728 pixels wide does not count as fitting.
		if (Screen.width > 728)
			canFit = true;
		return canFit;
	}

	static AdMobAdPlacement AdPosToPlatformSpecific (AdMobAdPos adPos)
	{
		switch (adPos) {
		case AdMobAdPos.BottomCenter:
			return AdMobAdPlacement.BottomCenter;
		case AdMobAdPos.BottomLeft:
			return AdMobAdPlacement.BottomLeft;
		case AdMobAdPos.BottomRight:
			return AdMobAdPlacement.BottomRight;
		case AdMobAdPos.TopCenter:
			return AdMobAdPlacement.TopCenter;
		case AdMobAdPos.TopLeft:
			return AdMobAdPlacement.TopLeft;
		case AdMobAdPos.TopRight:
			return AdMobAdPlacement.TopRight;
		case AdMobAdPos.Centered:
			return AdMobAdPlacement.Centered;
		default:
			// Unmapped positions fall back to bottom centre.
			return AdMobAdPlacement.BottomCenter;
		}
	}


	static AdMobAndroidAd AdTypeToPlatformSpecific (AdMobAdType adType)
	{
		switch (adType) {
		case AdMobAdType.Phone320x50:
			return AdMobAndroidAd.Phone320x50;
		case AdMobAdType.Tablet300x250:
			return AdMobAndroidAd.Tablet300x250;
		case AdMobAdType.Tablet468x60:
			return AdMobAndroidAd.Tablet468x60;
		case AdMobAdType.Tablet728x90:
			return AdMobAndroidAd.Tablet728x90;
		case AdMobAdType.SmartBannerPortrait:
			// Both smart banner orientations map to the single Android SmartBanner type. Unknown
			// types fall back to the phone size.
			return AdMobAndroidAd.SmartBanner;
		case AdMobAdType.SmartBannerLandscape:
			return AdMobAndroidAd.SmartBanner;

		default:
			return AdMobAndroidAd.Phone320x50;
		}
	}
}
