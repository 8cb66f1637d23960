/*
 * Runs the shop screen. Escape plays the click and loads "Mainmenu". Every frame, PlayerPrefs
 * flags set to 1 hide the offers already owned.
 */
using UnityEngine;

public class ShopUI : MonoBehaviour {

    public AudioClip menuSound;

    public GameObject All;
    public GameObject II;
    public GameObject III;
    public GameObject IV;
    public GameObject empty;

    // Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(Input.GetKeyDown(KeyCode.Escape))
        {
			Back();
		}

		if(PlayerPrefs.GetInt("Buy",0) == 1)
        {
			All.SetActive(false);
		}

		if(PlayerPrefs.GetInt("Gun1",0) == 1 && PlayerPrefs.GetInt("Gun2",0) == 1 && PlayerPrefs.GetInt("Gun3",0) == 1)
        {
			IV.SetActive(false);
		}

		// When Buy and all three Gun flags are 1, nothing is left to sell, so the empty
		// placeholder is shown.
		if(PlayerPrefs.GetInt("Gun1",0) == 1 &&PlayerPrefs.GetInt("Buy",0) == 1 && PlayerPrefs.GetInt("Gun2",0) == 1 && PlayerPrefs.GetInt("Gun3",0) == 1)
        {
			All.SetActive(false);
			empty.SetActive(true);
			IV.SetActive(false);
		}
	}

	void Back()
    {
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1f) * 0.1f);
        Application.LoadLevel("Mainmenu");
    }
}
