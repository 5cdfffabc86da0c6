/*
 * Toggles a shift stick with a sprite animation. The animation is set to report completion through
 * shiftComplete, and presses are ignored until that clears the lock.
 */
using UnityEngine;

public class ShiftStickButton : MonoBehaviour {
	
	private CustomSpriteAnimation mAnimation;
	
	[HideInInspector]
	public bool value = true;   
	private bool locked = false;

	// Use this for initialization
	void Start () {
		mAnimation = gameObject.GetComponent<CustomSpriteAnimation>();
		mAnimation.mGameObject = gameObject;
		mAnimation.onComplete = "shiftComplete";
	}
	
	void OnPress(bool isDown) {
		
		if(isDown	&& !locked) {
			locked = true;
			// Direction is chosen before value flips: true plays the animation forward.
			if(value) {
				mAnimation.playForward();
			} else {
				mAnimation.playReverse();
			}
			value = ! value;
		}
	}

	public void shiftComplete() {
		locked = false;
	}
}
