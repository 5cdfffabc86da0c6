// Stand-in for the standard vehicle and camera assets (CarController, FreeLookCam): a simple kinematic car and a turning camera rig.
using UnityEngine;

public class CarController : MonoBehaviour {
	public float maxSpeed = 12f;
	public float maxReverseSpeed = 5f;
	public float acceleration = 10f;
	public float brakeDeceleration = 20f;
	public float drag = 0.5f;
	public float turnRate = 90f;
	public float speed;

	/// <summary>
	/// Moves the transform directly along a steered heading, unlike the standard asset's car, which
	/// drives its Rigidbody through forces and wheel colliders.
	/// </summary>
	public void Move(float steer, float accel, float footbrake) {
		float dt = Time.deltaTime;
		steer = Mathf.Clamp(steer, -1f, 1f);
		speed += Mathf.Clamp(accel, -1f, 1f) * acceleration * dt;
		speed = Mathf.MoveTowards(speed, 0f, (Mathf.Clamp01(footbrake) * brakeDeceleration + drag * Mathf.Abs(speed)) * dt);
		speed = Mathf.Clamp(speed, -maxReverseSpeed, maxSpeed);

		Vector3 euler = transform.eulerAngles;
		float heading = euler.y + steer * turnRate * speed / maxSpeed * dt;
		transform.eulerAngles = new Vector3(euler.x, heading, euler.z);
		float rad = heading * Mathf.Deg2Rad;
		Vector3 velocity = new Vector3(Mathf.Sin(rad), 0f, Mathf.Cos(rad)) * speed;
		transform.position += velocity * dt;
		if (rigidbody != null) rigidbody.velocity = velocity;
	}

	public void Stop() {
		speed = 0f;
		if (rigidbody != null) rigidbody.velocity = Vector3.zero;
	}
}

public class FreeLookCam : MonoBehaviour {
	public float turnSpeed = 1.5f;
	public float minPitch = -45f;
	public float maxPitch = 75f;

	public void HandleRotationMovement(float x, float y) {
		Vector3 euler = transform.eulerAngles;
		float pitch = euler.x > 180f ? euler.x - 360f : euler.x;
		pitch = Mathf.Clamp(pitch - y * turnSpeed, minPitch, maxPitch);
		transform.eulerAngles = new Vector3(pitch, euler.y + x * turnSpeed, euler.z);
	}
}
