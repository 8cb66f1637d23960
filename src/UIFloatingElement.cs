/*
 * Repositions a UI element horizontally once on Awake, using Device.UIRange and a 16:9 design
 * width, then destroys this component. Relative keeps the element's distance from its chosen edge;
 * Proportional scales x by UIRange / 1.7777.
 */
using UnityEngine;

public class UIFloatingElement : MonoBehaviour
{
	public enum UIFloatSide
	{
		Left,
		Right
	}
	
	public enum UIFloatType
	{
		Relative,
		Proportional
	}
	
	public UIFloatSide side;
	public UIFloatType type;
	
	//For UIFloatType.Relative - define it's position on a 16:9 world
	private float designLimit = 1.7777f;
	
	void Awake() 
	{
		AdjustPosition();
	}
	
#region PUBLIC
	public void AdjustPosition()
	{

		Vector3 pos = this.transform.localPosition;
		
		if(type == UIFloatType.Relative)
		{
			float helper = side == UIFloatSide.Left ? -1 : 1;
			float offset = Device.UIRange * helper;
			
			// Example: side Right, x = 1.5 and UIRange 1.5 give 1.5 − 1.7777 + 1.5 = 1.2223.
			pos.x = this.transform.localPosition.x - (designLimit * helper) + offset;
		}
		else
		{
			pos.x = (this.transform.localPosition.x / designLimit) * Device.UIRange;
		}
		
		this.transform.localPosition = pos;
		// Only the component is removed; the GameObject and its new position stay.
		Destroy(this);
	}	
#endregion	
}
