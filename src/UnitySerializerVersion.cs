/*
 * Publishes a three-part version number as a static int array.
 */
using UnityEngine;

public class UnitySerializerVersion : MonoBehaviour {

	public static int[] version = new int[3] { 2, 5, 0 };
}
