/*
 * Shows a four-page bestiary of enemy stats, sliding the camera one step per page. Update rewrites
 * the text meshes from page every frame and toggles the end buttons. Next and Prev, called by name
 * from buttons, change page and set a camera target with a per-frame step. The camera then moves
 * by that step each frame until it reaches the target.
 */
using UnityEngine;

public class BeastsUI : MonoBehaviour
{

    public AudioClip menuSound;

    public GameObject camera;

    public GameObject NextButton;
    public GameObject PrevButton;

    public TextMesh Name;
    public TextMesh Hp;
    public TextMesh Dmg;
    public TextMesh Score;

    Vector3 cameratarget;
    Vector3 cameraspeed;

    /// <summary>
    /// Not clamped; only hiding Prev on page 1 and Next on page 4 keeps it within 1 to 4.
    /// </summary>
    int page = 1;

    void Start()
    {
        cameratarget = camera.transform.position;
    }

    void Update()
    {

        switch (page)
        {
            case 1:
                Name.text = "Insect Worker";
                Hp.text = "HP 50";
                Dmg.text = "3";
                Score.text = "90";
                PrevButton.SetActive(false);
                break;
            case 2:
                Name.text = "Insect Solider";
                Hp.text = "100";
                Dmg.text = "5";
                Score.text = "150";
                PrevButton.SetActive(true);
                break;
            case 3:
                Name.text = "Insect Guardian";
                Hp.text = "450";
                Dmg.text = "5";
                Score.text = "220";
                NextButton.SetActive(true);
                break;
            case 4:
                Name.text = "Queen Insect";
                Hp.text = "400";
                Dmg.text = "8";
                Score.text = "300";
                NextButton.SetActive(false);
                break;
        }

        // Unity's Vector3 inequality is approximate, so float drift after the last step still
        // counts as arrived and movement stops.
        if (cameratarget != camera.transform.localPosition)
        {
            camera.transform.localPosition += cameraspeed;
        }
    }
    void Next()
    {
        page++;
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1) * 0.1f);
        // The offset (50,0,50) divided by 50 gives a step of (1,0,1), so the slide takes 50
        // frames.
        cameratarget = camera.transform.localPosition + new Vector3(50, 0, 50);
        cameraspeed = (cameratarget - camera.transform.localPosition) / 50;
    }

    void Prev()
    {
        page--;
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1) * 0.1f);
        cameratarget = camera.transform.localPosition - new Vector3(50, 0, 50);
        // Divided by 40, the step is (-1.25,0,-1.25), so going back takes 40 frames instead of 50.
        cameraspeed = (cameratarget - camera.transform.localPosition) / 40;
    }

    void Back()
    {
        AudioSource.PlayClipAtPoint(menuSound, Vector3.zero, PlayerPrefs.GetFloat("effectVolume", 1) * 0.1f);
        // Effect sounds in these menus play at 0.1 times the stored effectVolume, so the default
        // of 1 gives 0.1.
        Application.LoadLevel("Mainmenu");
    }
}
