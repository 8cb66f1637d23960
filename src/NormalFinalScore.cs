/*
 * Every frame, makes the back and shop buttons the opposite of the rater object: while the rater
 * is active, both buttons are hidden, and otherwise both are shown.
 */
using UnityEngine;

public class NormalFinalScore : MonoBehaviour {

    public GameObject rater;
    public GameObject ButtonBack;
    public GameObject ButtonShop;
    public AppRater raters;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (rater.activeSelf == true)
        {
            ButtonBack.SetActive(false); 
            ButtonShop.SetActive(false); 
        }
        else
        {
            ButtonBack.SetActive(true);
            ButtonShop.SetActive(true); 
        }
    }
    void showrater()
    {
        
    }
}
