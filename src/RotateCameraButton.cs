/*
 * Turns dragging into camera rotation. While pressed, each physics step moves the camera by the
 * finger's movement since the last step and adds that movement to a leftover speed. When released,
 * the camera keeps drifting by a default speed plus that leftover speed, which decays every step.
 */
using UnityEngine;

public class RotateCameraButton : MonoBehaviour {
	public RotateCamera cam;
	
	private bool isPresed = false;
	private UICamera.MouseOrTouch currentTouch;
	private Vector2 touchPosition;
	public  Vector2 sensitivity = new Vector2(0.08f, 0.005f);

	public float speedDefault = 0.1f;
	[Range(0, 1)]
	public float speedDamp = 0.96f;
	public float speedMultiply = 0.03f;
	
	public Vector2 defaultSpeed = new Vector2(0.1f, 0.002f);

	private float speedX;
	private float speedY;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnPress(bool isDown) {
		isPresed = isDown;
		if(isDown) {
			currentTouch = UICamera.currentTouch;
			touchPosition = currentTouch.pos;
		}
	}
	
	void FixedUpdate() {
		// The leftover speed is damped on every step, pressed or not; at 0.96 about 4% is lost per
		// step.
		speedX *= speedDamp;
		speedY *= speedDamp;
		
		if(isPresed) {
			cam.move(sensitivity.x * (currentTouch.pos.x - touchPosition.x), sensitivity.y * (currentTouch.pos.y - touchPosition.y));
			
			speedX += (currentTouch.pos.x - touchPosition.x); 
			speedY +=  (currentTouch.pos.y - touchPosition.y);
			
			touchPosition = currentTouch.pos;
			
		} else {
			// Idle motion is a constant horizontal drift plus a slow sine-times-cosine vertical
			// wobble, with the decaying drag speed added on top.
			cam.move(defaultSpeed.x + sensitivity.x * speedX * speedMultiply, 
			         defaultSpeed.y * Mathf.Sin(Time.time * 0.4f) * Mathf.Cos(Time.time * 0.3f + 1) + 
			         sensitivity.y * speedY * speedMultiply);
		}
	}
}
