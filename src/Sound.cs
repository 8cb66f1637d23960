/*
 * Holds the two volume levels as shared static state. RefreshSound loads them from PlayerPrefs
 * with a default of 1, and SaveSound writes them back, so changes persist only after SaveSound
 * runs.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	public static float bgVolume;
	public static float effectVolume;
	
	private static string bgVolumePref = "BgVolume";
	private static string effectVolumePref = "effectVolume";

	public static void RefreshSound()
	{
		bgVolume = PlayerPrefs.GetFloat(bgVolumePref, 1f);
		effectVolume = PlayerPrefs.GetFloat(effectVolumePref, 1f);
	}
	
	public static void SaveSound()
	{
		PlayerPrefs.SetFloat(bgVolumePref, bgVolume);
		PlayerPrefs.SetFloat(effectVolumePref, effectVolume);
	}
}
