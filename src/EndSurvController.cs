/*
 * Once the score text is no longer "0", parses it into ScoresManager.Score and raises SetScores,
 * only once per object because of send. Non-numeric text makes Int32.Parse throw.
 */
using System;
using UnityEngine;

public class EndSurvController : MonoBehaviour
{
    private bool send;

    public TextMesh score;

    void Start()
    {

    }

    void Update()
    {
        if (score.text != "0"&&!send)
        {
            ScoresManager.Score = Int32.Parse(score.text);
            if (ScoresManager.SetScores != null)
            {
                ScoresManager.SetScores();
            }
            send = true;
        }
    }
}
