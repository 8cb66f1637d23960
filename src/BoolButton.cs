/*
 * Forwards a touch or mouse press on this object to a named method on another behaviour.
 */
using UnityEngine;

public class BoolButton : MonoBehaviour
{
    public MonoBehaviour control;
    public string methodToCall;

    public void OnTouchDown()
    {
        control.Invoke(methodToCall, 0);
    }

    void OnMouseDown()
    {
        OnTouchDown();
    }
}
