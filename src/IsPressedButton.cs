/*
 * Records the latest OnPress state, so isPressed stays true while held.
 */
using UnityEngine;

public class IsPressedButton : MonoBehaviour
{
	[HideInInspector]
	public bool isPressed = false;

	void OnPress(bool isDown){
		isPressed = isDown;
	}
}
