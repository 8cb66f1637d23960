/*
 * Settings panel that toggles the music and effect volumes between 1 and 0, saving after each
 * toggle. It also shows the player name, refreshed every frame.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	
	public TextMesh music;
	public TextMesh effect;
	public TextMesh name;
	public BgSound wind;
	public AudioClip menuSound;


	void Start()
	{
		Sound.RefreshSound();
		
		// Any value other than exactly 1, such as 0.5 set by a SwipeVolume slider, shows OFF.
		// Toggling from that state sets the volume to 1.
		if(Sound.effectVolume == 1)
			effect.text = "ON";
		else
			effect.text = "OFF";
		
		if(Sound.bgVolume == 1)
			music.text = "ON";
		else 	
			music.text = "OFF";
	}
	
	void Update()
	{
		name.text = ScoresManager.Player;
	}
	
	void GetName()
	{
		if(ScoresManager.GetName != null) ScoresManager.GetName();
	}
	
	void Back()
	{
		// Plays at a tenth of the saved effect volume, read straight from prefs.
		AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);
		gameObject.SetActive(false);
		if(ScoresManager.HideName != null) ScoresManager.HideName();
	}
	
	void Effect()
	{
		if(Sound.effectVolume == 1)
		{
			Sound.effectVolume = 0;
			effect.text = "OFF";
		}
		else 
		{
			Sound.effectVolume = 1;
			effect.text = "ON";
		}
		
		Sound.SaveSound();
	}
	
	void Music()
	{
		if(Sound.bgVolume == 1)
		{
			Sound.bgVolume = 0;
			music.text = "OFF";
		}
		else 
		{
			Sound.bgVolume = 1;
			music.text = "ON";
		}
		
		Sound.SaveSound();
		// Makes the BgSound apply the new volume. It starts playing only when the volume is turned
		// on.
		wind.Refresh();
	}
}
