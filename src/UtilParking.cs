using UnityEngine;

public static class UtilParking
{
	public static void OpenURL(string url)
	{
		Application.OpenURL(url);
	}

	/// <summary>
	/// Signed shortest turn from current to target in degrees, within -180..180.
	/// </summary>
	public static float ShortAngleDifDeg(float target, float current)
	{
		float dif = (target - current) % 360f;
		if (dif > 180f) {
			dif -= 360f;
		} else if (dif < -180f) {
			dif += 360f;
		}
		return dif;
	}
}
