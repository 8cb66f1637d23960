/*
 * Cycles the renderer's material color between two colors, sweeping from start to end in duration
 * seconds and then back.
 */
using UnityEngine;

public class Glow : MonoBehaviour
{
    public Color colorStart = Color.red;
    public Color colorEnd = Color.green;
    public float duration = 1.0f;

    void Update()
    {
        float t = Mathf.PingPong(Time.time, duration) / duration;
        renderer.material.color = Color.Lerp(colorStart, colorEnd, t);
    }
}
