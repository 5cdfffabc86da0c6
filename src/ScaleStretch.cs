/*
 * Scales this object uniformly from the UI camera's pixel size and a reference panelRect, in edit
 * mode as well. Update runs every frame unless runOnlyOnce is set. In that case play mode disables
 * the component after its first pass, and the NGUI screen-resize event runs it again.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleStretch : MonoBehaviour {
	public Camera uiCamera;
	public Vector2 panelRect;
	public Vector2 cameraRect;

	[HideInInspector]
	public bool runOnlyOnce = false;
	bool mStarted = false;

	void Awake () { UICamera.onScreenResize += ScreenSizeChanged; }
	void OnDestroy() { UICamera.onScreenResize -= ScreenSizeChanged; }
	void ScreenSizeChanged () { if (mStarted && runOnlyOnce) Update(); }

	void Start ()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		Update();
		mStarted = true;
	}

	void Update ()
	{
		cameraRect = new Vector2 (uiCamera.pixelRect.width, uiCamera.pixelRect.height);

		// A zero or negative panel size leaves the current scale untouched.
		if (panelRect.x > 0f && panelRect.y > 0f)
		{
			float screenRatioY = cameraRect.y / panelRect.y;
			float screenRatioX = cameraRect.x / panelRect.x;

			float realRatio = Mathf.Min (screenRatioX, screenRatioY);

			// Example: a 1600x900 camera with an 800x600 panel gives ratios 2 and 1.5; the minimum
			// is 1.5, so the scale is 1.5*500/900 ≈ 0.83.
			float newScale = realRatio * 500f / uiCamera.pixelRect.height;

			transform.localScale = new Vector3 (newScale, newScale, newScale);
		}

		if (runOnlyOnce && Application.isPlaying) enabled = false;
	}
}
