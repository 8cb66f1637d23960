/*
 * Applies the saved background volume to one audio source and starts it only when the volume is
 * above zero.
 */
using UnityEngine;

public class BgSound : MonoBehaviour {

	public AudioSource bg;


	void Start()
	{
		Refresh();
	}
	
	public void Refresh()
	{
		Sound.RefreshSound();
		
		bg.volume = Sound.bgVolume;
		
		if(bg.volume > 0)
		{
			bg.Play();
		}
	}
	
	void Update () {
		
	}
}
