/*
 * Closes the popup by deactivating the parent object when this collider is clicked.
 */
using UnityEngine;

public class NoVideosPopup : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.transform.parent.gameObject.SetActive(false);
    }
}
