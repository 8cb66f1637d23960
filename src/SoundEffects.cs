/*
 * Plays random clips for game start, death and combos, and survives scene loads. Combo sounds
 * count ComboSound calls that arrive within 3 seconds of each other, and every fifth call plays a
 * special clip that differs from the last one.
 */
using UnityEngine;

public class SoundEffects : MonoBehaviour {

	public AudioClip[] start;
	public AudioClip[] specialcombo;
	public AudioClip[] nextwave;
	public AudioClip[] dead;
	int comboint=0;
	float combowait=0;
	/// <summary>
	/// Starts at 0, so when there are several special clips the first one played avoids index 0.
	/// </summary>
	public int lastcombo = 0;
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Update()
	{
		if(combowait <= 0)
		{
			combowait = 0;
			comboint = 0;
		}
		else
			combowait -= Time.deltaTime;
	}
	
	public void ComboSound()
	{
		comboint+=1;
		combowait = 3;
		// For example, five calls each under 3 seconds apart give comboint 5 and play a special
		// clip. A gap longer than 3 seconds lets Update reset the count.
		if(comboint % 5 == 0 && specialcombo.Length > 0)
        {
			int newone = randomCombo(UnityEngine.Random.Range(0, specialcombo.Length));
			lastcombo = newone;
			AudioSource.PlayClipAtPoint(specialcombo[newone],transform.position,PlayerPrefs.GetFloat("effectVolume",1));
		}
		
	}
	int randomCombo(int index)
	{
		// Rerolls until the index differs from the last one; a single clip is played again.
		if (index == lastcombo && specialcombo.Length > 1)
		{

			return randomCombo(UnityEngine.Random.Range(0, specialcombo.Length));
		}
		else
		{
			return index;
		}
	}

	public void StartSound()
	{
		// Integer Random.Range excludes the upper bound, so index is a valid slot. An empty array
		// gives 0 and the indexing throws.
		int index = UnityEngine.Random.Range(0,start.Length);
		AudioSource.PlayClipAtPoint(start[index],transform.position,PlayerPrefs.GetFloat("effectVolume",1));
	}
	
	public void DeadSound()
	{
		int index = UnityEngine.Random.Range(0,dead.Length);
		AudioSource.PlayClipAtPoint(dead[index],transform.position,PlayerPrefs.GetFloat("effectVolume",1));
	}
}
