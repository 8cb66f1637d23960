/*
 * Component with an empty Start and a button handler that ignores its option.
 */
using UnityEngine;

public class EndGameRater : MonoBehaviour {

    void Start()
    {
       
    }

    public void ButtonPressed(string option)
    {

    }
}
