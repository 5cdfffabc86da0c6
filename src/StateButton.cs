/*
 * Shows one of two child objects depending on IsActive, and sets label and star sprite names by
 * appending a number to their prefixes.
 */
using UnityEngine;

public class StateButton : MonoBehaviour {
	public GameObject activeObject;
	public GameObject inactiveObject;
	public UISprite labelSprite;
	public UISprite labelSprite2;
	public string prefix;
	public string prefix2;
	public UISprite stars;
	public string prefixStars;

	[SerializeField]
	private bool isActive = true;
	
	public bool IsActive {
		get {return isActive;}
		set {
			isActive = value;
			if(activeObject != null) {
				activeObject.SetActive(value);
			}
			if(inactiveObject != null) {
				inactiveObject.SetActive(!value);
			}
		}
	}
	
	/// <summary>
	/// For example, prefix "level" and i = 3 give the sprite name "level3"; a null label sprite is
	/// skipped.
	/// </summary>
	public void setIndex(int i) {
		if(labelSprite != null) {
			labelSprite.spriteName = prefix + i;
		}
		if(labelSprite2 != null) {
			labelSprite2.spriteName = prefix2 + i;
		}
	}
	
	/// <summary>
	/// Zero hides the star sprite. Unlike the labels, stars is not null-checked.
	/// </summary>
	public void setStars(int i) {
		if(i != 0) {
			stars.enabled = true;
			stars.spriteName = prefixStars + i;
		} else {
			stars.enabled = false;
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
}
