/*
 * Classifies the screen's aspect ratio lazily. Each property computes the values on its first read
 * and caches them in static fields, so later resolution changes are not picked up. The class also
 * wraps reachability, shadow support and a device-model check.
 */
using UnityEngine;

public static class Device
{
    public static ScreenRatio ScreenAspect
    {
        get
        {
            if(screenAspect == ScreenRatio.RatioUnset) RefreshAspectRatio();
			return screenAspect;
        }
    }

    public static float ScreenAspectRaw
    {
        get
        {
            if (screenAspect == ScreenRatio.RatioUnset) RefreshAspectRatio();
            return screenAspectRaw;
        }
    }

    public static float UIRange
    {
        get
        {
            if (screenAspect == ScreenRatio.RatioUnset) RefreshAspectRatio();
            return uiRange;
        }
    }

    static float screenAspectRaw;

    private static float uiRange;
    /// <summary>
    /// RatioUnset means the values have not been computed yet. Every branch of RefreshAspectRatio
    /// replaces it, so the computation runs once.
    /// </summary>
    static ScreenRatio screenAspect = ScreenRatio.RatioUnset;

    /// <summary>
    /// The ratio is always long side over short side, so it is at least 1. For example, 1920x1080
    /// gives 1.778, which is above 1.74, so Ratio169; 1024x768 gives 1.333, so Ratio43. A square
    /// screen gives 1 and falls through to Ratio43.
    /// </summary>
    static void RefreshAspectRatio()
    {
        screenAspectRaw = Screen.width > Screen.height ? 
            (float)Screen.width / Screen.height : (float)Screen.height / Screen.width;

        // This is the raw ratio in landscape and its inverse in portrait, for example 0.5625 for
        // 1080x1920.
        uiRange = Screen.width > Screen.height ? 
            screenAspectRaw : 1f / screenAspectRaw;

        screenAspect = ScreenRatio.RatioUnset;

        if (screenAspectRaw >= 1.32f && screenAspectRaw <= 1.49f)
        {
            screenAspect = ScreenRatio.Ratio43;
        }
        else if (screenAspectRaw > 1.49f && screenAspectRaw <= 1.59f)
        {
            screenAspect = ScreenRatio.Ratio32;
        }
        else if (screenAspectRaw > 1.59f && screenAspectRaw <= 1.74f)
        {
            screenAspect = ScreenRatio.Ratio1610;
        }
        else if (screenAspectRaw > 1.74f)
        {
            screenAspect = ScreenRatio.Ratio169;
        }
        else
        {
            screenAspect = ScreenRatio.Ratio43;
        }
    }
    
    public static bool IsConnected()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static bool SupportsShadows()
    {
        return SystemInfo.supportsShadows;
    }

    public static bool IsHardwareDecent()
    {
        return !SystemInfo.deviceModel.Contains("iPhone2")
            && !SystemInfo.deviceModel.Contains("iPhone3");
    }
}
