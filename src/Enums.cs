/*
 * Enumerations shared across the game: screen aspect categories, which UICamScale compares
 * against, and ad banner types and positions with fixed integer values.
 */
using UnityEngine;

public enum ScreenRatio 
{
    Ratio43,
	Ratio32,
	Ratio1610,
    Ratio169,
    RatioUnset
};
public enum AdMobAdType { Phone320x50 = 0, Tablet300x250 = 1, Tablet468x60 = 2, Tablet728x90 = 3, SmartBannerPortrait = 4, SmartBannerLandscape = 5 };
public enum AdMobAdPos { TopLeft = 0, TopCenter = 1, TopRight = 2, Centered = 3, BottomLeft = 4, BottomCenter = 5, BottomRight = 6 };
