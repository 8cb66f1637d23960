/*
 * Slider knob that maps its local x between startX and endX to a volume from 0 to 1, for music or
 * effects as chosen by isMusic. Dragging converts the pointer to world x, clamps the fraction and
 * moves the knob. It writes Sound's static value but does not call SaveSound.
 */
using UnityEngine;

public class SwipeVolume : MonoBehaviour {

	public bool isMusic;
	
	public float startX;
	public float endX;
	
	private float length;
		
	private float currentVolume;
	private Transform indicator;
	
	public Camera mainCam;
	
	void Awake()
	{
		indicator = transform;
		length = endX - startX;
		// Reads the Sound values as they stand at Awake, so RefreshSound must already have run for
		// the saved levels to show.
		currentVolume = isMusic == true ? Sound.bgVolume : Sound.effectVolume;
	}
	
	void Start()
	{
		SetIndicatorForCurrentVolume();
	}
	
	void SetIndicatorForCurrentVolume()
	{
		Vector3 newIndicatorPosition = new Vector3(currentVolume * length + startX, 
	                                           transform.localPosition.y, 
	                                           transform.localPosition.z); 
		transform.localPosition = newIndicatorPosition;
	}
	
	void ChangeVolume(float vol)
	{
		currentVolume = vol;
		
		if(isMusic)
			Sound.bgVolume = currentVolume;
		else
			Sound.effectVolume = currentVolume;
	}
	
	void OnTouchDrag()
	{
		Vector3 mousePos = mainCam.ScreenToWorldPoint(Input.mousePosition);
		// For example, with startX -2 and endX 2, a pointer at x 1 gives (1+2)/4 = 0.75. Positions
		// outside the range clamp to 0 or 1.
		ChangeVolume(Mathf.Clamp01((mousePos.x - startX) / length));
		SetIndicatorForCurrentVolume();
	}
	
	void OnMouseDrag()
	{
		OnTouchDrag();
	}
	
	void OnTouchUp()
	{
	}
}
