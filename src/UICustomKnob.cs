/*
 * Turns a knob sprite as the pointer is dragged around the knob's screen position and reports a
 * value from 0 to 1. OnPress stores the pointer and the offset between the knob's angle and the
 * pointer's angle. While pressed, Update moves the rotation toward the pointer angle plus that
 * offset, clamps it to 0..-360 degrees for clockwise or 0..360 otherwise, and sends onValueChange
 * to targetObject on every frame. Each frame the rotation is written to the sprite and the value
 * to the bar's fill.
 */
using UnityEngine;

public class UICustomKnob : MonoBehaviour {
	
	public Camera uiCamera;
	public UISprite knobSprite;
	public UISprite circularBar;
	public GameObject targetObject;
	public string onValueChange;
	public bool cwRotation = true;
	
	
	private bool isPresed = false;
	
	private float angleDelta = 0f;
	private float zRotValue = 0f;
	private UICamera.MouseOrTouch currentTouch = null;
	
	private float lowLimit = 0f;
	private float upLimit = 0f;
	
	private const float MAX_ROTATION = 360f;
	
	public float value
	{
		get
		{
			// Example, clockwise: a rotation of -90 gives (-90-0)/(-360-0) = 0.25.
			return (zRotValue-lowLimit) / (upLimit-lowLimit);
		}
		
		set
		{
			zRotValue = lowLimit + (upLimit-lowLimit) * value;
		}
	}
	
	void Awake()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		if (circularBar!=null)
		{
			circularBar.invert = cwRotation;
		}
		
		if (cwRotation==true)
		{
			lowLimit = 0f;
			upLimit = -MAX_ROTATION;
		}
		else
		{
			lowLimit = 0f;
			upLimit = MAX_ROTATION;
		}
	}
	
	void Update ()
	{
		if (isPresed)
		{
			zRotValue += UtilParking.ShortAngleDifDeg(angleDelta + CurrentTouchAngle, zRotValue);
			
			if ((zRotValue<lowLimit && cwRotation==false) || (zRotValue>lowLimit && cwRotation==true))
			{
				// Resets the offset at the limit so that further dragging continues from where the
				// pointer is now.
				angleDelta = knobSprite.transform.eulerAngles.z - CurrentTouchAngle;
				zRotValue = lowLimit;
			}
			else if ((zRotValue>upLimit && cwRotation==false) || (zRotValue<upLimit && cwRotation==true))
			{
				angleDelta = knobSprite.transform.eulerAngles.z - CurrentTouchAngle;
				zRotValue = upLimit;
			}
			
			if (targetObject!=null && !string.IsNullOrEmpty(onValueChange))
			{
				targetObject.SendMessage(onValueChange, this);
			}
		}
		
		knobSprite.transform.eulerAngles = new Vector3(knobSprite.transform.eulerAngles.x, knobSprite.transform.eulerAngles.y, zRotValue);
		if (circularBar!=null)
		{
			circularBar.fillAmount = value;
		}
	}
	
	void OnPress (bool isDown)
	{
        isPresed = isDown;
		
		if (isDown)
		{
			currentTouch = UICamera.currentTouch;
			angleDelta = knobSprite.transform.eulerAngles.z - CurrentTouchAngle;
		}
    }
	
	private float CurrentTouchAngle
	{
		get
		{
			Vector3 screenPos = uiCamera.WorldToScreenPoint(knobSprite.transform.position);
			// Angle in degrees from the pointer to the knob centre, from -180 to 180.
			return Mathf.Rad2Deg * Mathf.Atan2(screenPos.y-currentTouch.pos.y, screenPos.x-currentTouch.pos.x);
		}
	}
}
