/*
 * Calls Global.Back on Escape when assigned. Quit resets Time.timeScale to 1 before loading
 * "AllSky", so that scene does not keep a changed time scale.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
   
    public string sceneexit;

    public AppRater rater;


    void Start()
    {
    }

    void Update()
    {
		if(Input.GetKeyDown(KeyCode.Escape)&& Global.Back!=null)
		{
			Global.Back();
		}
    }

    void Quit()
    {
        Time.timeScale = 1.0f;
        Application.LoadLevel("AllSky");
    }

    void Resume()
    {
        
    }
}
