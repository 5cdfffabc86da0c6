/*
 * Makes a UI steering wheel follow a dragged touch. On press it stores the offset between the
 * wheel's z angle and the touch's angle around the wheel's screen position. Each frame it turns
 * the wheel toward that offset plus the current touch angle, clamped to ±180 degrees. When
 * released, the wheel springs back toward zero.
 */
using UnityEngine;

public class SteeringWheelScript : MonoBehaviour {

	private const float MAX_ROTATION = 180;

	public Camera uiCamera;

	private bool isPresed = false;
	private float angleDelta;
	
	private float zRotValue = 0;
	private UICamera.MouseOrTouch currentTouch;

	public float Steer {
		get {
			// Steer maps the rotation to -1..1 with the sign flipped; for example, zRotValue 90
			// gives -0.5.
			return -zRotValue / MAX_ROTATION;
		}
	}
	// Use this for initialization
	void Start () {
		if(uiCamera == null) {
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isPresed) {
			zRotValue += UtilParking.ShortAngleDifDeg(angleDelta + CurrentTouchAngle, zRotValue);
			// At a limit the offset is reset from the current angle, so the wheel stays at the
			// stop instead of jumping.
			if(zRotValue < -MAX_ROTATION) {
				angleDelta = transform.eulerAngles.z - CurrentTouchAngle;
				zRotValue = -MAX_ROTATION;
			} else if(zRotValue > MAX_ROTATION) {
				angleDelta = transform.eulerAngles.z - CurrentTouchAngle;                   
				zRotValue = MAX_ROTATION;
			}
		} else {
			// When released, each frame keeps 94% of the angle.
			zRotValue *= 0.94f;
		}
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, zRotValue);
	}
	
	void OnPress(bool isDown) {
		isPresed = isDown;
		if(isDown) {
			currentTouch = UICamera.currentTouch;
			angleDelta = transform.eulerAngles.z - CurrentTouchAngle;			
		}
	} 

	private float CurrentTouchAngle {
		get {
			Vector3 projectionPoint = uiCamera.WorldToScreenPoint(transform.position);
			return Mathf.Rad2Deg*(Mathf.Atan2(projectionPoint.y - currentTouch.pos.y, projectionPoint.x - currentTouch.pos.x));
		}
	}
}
