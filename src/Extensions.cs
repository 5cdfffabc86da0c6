/*
 * Extension helpers on Transform that overwrite or offset one axis of the world position or world
 * Euler rotation and keep the other two axes, plus an array search helper. Each helper builds a
 * new Vector3 and assigns it whole, because position and eulerAngles return copies whose
 * components cannot be assigned in place.
 */
using UnityEngine;
 
public static class Extensions
{
    public static void setPositionX(this Transform t, float newX) { t.position = new Vector3(newX, t.position.y, t.position.z); }
    public static void setPositionY(this Transform t, float newY) { t.position = new Vector3(t.position.x, newY, t.position.z); }
    public static void setPositionZ(this Transform t, float newZ) { t.position = new Vector3(t.position.x, t.position.y, newZ); }
	
	/// <summary>
	/// Offsets are added in world space, so a shift ignores the parent's rotation and scale.
	/// </summary>
	public static void shiftPositionX(this Transform t, float offsetX) { t.position = new Vector3(t.position.x + offsetX, t.position.y, t.position.z); }
    public static void shiftPositionY(this Transform t, float offsetY) { t.position = new Vector3(t.position.x, t.position.y + offsetY, t.position.z); }
    public static void shiftPositionZ(this Transform t, float offsetZ) { t.position = new Vector3(t.position.x, t.position.y, t.position.z + offsetZ); }
 
    /// <summary>
    /// The untouched axes are read back from the rotation Unity reports, so they may come back in
    /// an equivalent but different form from the one last set.
    /// </summary>
    public static void setEulerX(this Transform t, float newX) { t.eulerAngles = new Vector3(newX, t.eulerAngles.y, t.eulerAngles.z); }
    public static void setEulerY(this Transform t, float newY) { t.eulerAngles = new Vector3(t.eulerAngles.x, newY, t.eulerAngles.z); }
    public static void setEulerZ(this Transform t, float newZ) { t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, newZ); }
	
	public static void shiftEulerX(this Transform t, float offset) { t.eulerAngles = new Vector3(t.eulerAngles.x + offset, t.eulerAngles.y, t.eulerAngles.z); }
    public static void shiftEulerY(this Transform t, float offset) { t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y + offset, t.eulerAngles.z); }
    public static void shiftEulerZ(this Transform t, float offset) { t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, t.eulerAngles.z + offset); }
	
	// Position of item in the array, -1 when absent (Credits finds its clicked button this way).
	public static int IndexOf<T>(this T[] array, T item) { return System.Array.IndexOf(array, item); }
	
}
