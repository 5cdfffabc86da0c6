/*
 * Opens the configured url through UtilParking when the object is clicked while the component is
 * enabled.
 */
using UnityEngine;

public class ButtonSimpleUrl : MonoBehaviour {

	public string url = string.Empty;

	// Use this for initialization
	void Start () {
	
	}

	void OnClick () {
		if (!enabled) {
			return;
		}
		UtilParking.OpenURL(url);
	}
}
