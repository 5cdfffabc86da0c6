using UnityEngine;

/// <summary>
/// Title screen camera circling its target; RotateCameraButton drives it.
/// </summary>
public class RotateCamera : MonoBehaviour
{
	public Transform target;
	public float lowHeight = 1f;
	public float highHeight = 6f;
	// Heights are above the target; the share places the camera between them (0 low, 1 high).
	[Range(0, 1)]
	public float heightShare = 0.5f;

	/// <summary>
	/// x turns the camera by x degrees about the target's vertical axis, keeping the horizontal
	/// distance; y moves the height share.
	/// </summary>
	public void move(float x, float y)
	{
		Vector3 offset = transform.position - target.position;
		float distance = Mathf.Sqrt(offset.x * offset.x + offset.z * offset.z);
		float angle = Mathf.Atan2(offset.x, offset.z) + x * Mathf.Deg2Rad;
		heightShare = Mathf.Clamp01(heightShare + y);
		float height = Mathf.Lerp(lowHeight, highHeight, heightShare);
		transform.position = target.position + new Vector3(Mathf.Sin(angle) * distance, height, Mathf.Cos(angle) * distance);
		transform.LookAt(target);
	}
}
