/*
 * Each physics step adds the on-screen inputs in the protected fields to the keyboard axes and
 * drives the player car, or stops it outside Game.
 */
using UnityEngine;

public class ControllerBase : MonoBehaviour
{
	private const float MAX_BRAKE = 0.5f;

	protected float steerInput;
	protected float accelBrakeInput;
	protected float brakeInput;

	void FixedUpdate()
	{
		ControlUpdate();
	}
	
	protected virtual void ControlUpdate()
	{
		if (ParkingManager.Instance.currentState == ParkingManager.ParkingState.Game) {
			float h = steerInput + Input.GetAxis("Horizontal");
			
			float v = accelBrakeInput + Input.GetAxis("Vertical");
			
			// Space adds 1 before scaling, so brakeInput 1 plus Space gives (1 + 1) * 0.5 = 1.
			float brake = ((brakeInput + (Input.GetKey(KeyCode.Space) ? 1 : 0)) * MAX_BRAKE);
			
			// Throttle is halved by the same constant as the brake.
			ParkingManager.Instance.playerCar.GetComponent<CarController>().Move(h, v * MAX_BRAKE, brake);
		} else {
			ParkingManager.Instance.playerCar.GetComponent<CarController>().Stop();
		}
	}
}
