using UnityEngine;

/// <summary>
/// On the player car: every crash the engine reports costs a life.
/// </summary>
public class CarCollision : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		ParkingManager.Instance.carCollision();
	}
}
