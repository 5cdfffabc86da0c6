using UnityEngine;

public class SetAlpha : MonoBehaviour {
	[Range(0,1)]
	public float alpha;
	// Use this for initialization
	void Awake () {
		// Set in Awake so the widget starts at this alpha; a UIWidget must be on this object.
		gameObject.GetComponent<UIWidget>().alpha = alpha;
	}

}
