/*
 * On Awake, sets the orthographic size of this object's Camera to scale43 or scale32 on 4:3 and
 * 3:2 screens. For any other aspect, the size set in the scene stays.
 */
using UnityEngine;

public class UICamScale : MonoBehaviour 
{
	public float scale43 = 3f;
	public float scale32 = 3f;
	
	void Awake()
	{	
		if (Device.ScreenAspect == ScreenRatio.Ratio43)
		{
			gameObject.GetComponent<Camera>().orthographicSize = scale43;
		}
		else if (Device.ScreenAspect == ScreenRatio.Ratio32)
		{
			gameObject.GetComponent<Camera>().orthographicSize = scale32;
		}
	}
}
