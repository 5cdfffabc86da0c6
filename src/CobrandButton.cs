/*
 * In web builds, shows the current cobrand's logo and passes clicks to WebManager; edit mode keeps
 * the logo refreshed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CobrandButton : MonoBehaviour
{
	void Start() 
	{
		changeSprite ();
	}

	void OnClick()
	{
		if (enabled && GameManager.Instance.gameType == GameManager.GameType.web) {
			WebManager.Instance.cobrandClick();		
		}
	}

	void Update() 
	{
		// Only outside play mode; during play the sprite is set once, in Start.
		if (!Application.isPlaying) {
			if (GameManager.Instance.gameType == GameManager.GameType.web) {
				changeSprite();			
			}
		}
	}

	void changeSprite()
	{
		if (GameManager.Instance.gameType == GameManager.GameType.web) {
						// An empty name for the current cobrand hides the sprite rather than
						// loading a logo.
						if (string.IsNullOrEmpty (WebManager.cobrandSpriteName [(int)WebManager.Instance.cobrand])) {
								gameObject.GetComponent<UISprite> ().enabled = false;
						} else {
								gameObject.GetComponent<UISprite> ().enabled = true;
								// The button's normal sprite is set too, so the logo stays shown
								// after hover or press.
								gameObject.GetComponent<UISprite> ().spriteName = "logo_" + WebManager.cobrandSpriteName [(int)WebManager.Instance.cobrand];
								gameObject.GetComponent<UIButton> ().normalSprite = "logo_" + WebManager.cobrandSpriteName [(int)WebManager.Instance.cobrand];
						}
		}
	}
}
