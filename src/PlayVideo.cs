/*
 * Component whose mouse-down handler has an empty body, so clicks on its collider have no effect.
 */
using UnityEngine;

public class PlayVideo : MonoBehaviour
{
	#region CB
	void OnMouseDown()
	{
	}
	#endregion
}
