/*
 * Clicking this object deactivates its parent GameObject, closing the whole popup, and needs a
 * parent to exist.
 */
using UnityEngine;

public class ThanksPopup : MonoBehaviour
{
	
	#region CB
	void OnMouseDown()
	{
		gameObject.transform.parent.gameObject.SetActive(false);
	}
	#endregion
}
