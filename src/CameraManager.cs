using UnityEngine;

public class CameraManager : CustomUnitySingleton<CameraManager>
{
	public enum GameCameraType { free, follow }

	public FreeLookCam freeRig;
	public GameObject followRig;
	public Camera gameCamera;
	public float minFieldOfView = 30f;
	public float maxFieldOfView = 70f;
	public float zoomStep = 10f;
	// Degrees of field of view per second.
	public float zoomSpeed = 40f;

	private GameCameraType _type;
	private float targetFieldOfView;
	private bool zooming;

	/// <summary>
	/// Setting it shows the chosen rig and hides the other.
	/// </summary>
	public GameCameraType type
	{
		get { return _type; }
		set
		{
			_type = value;
			freeRig.gameObject.SetActive(value == GameCameraType.free);
			followRig.SetActive(value == GameCameraType.follow);
		}
	}

	/// <summary>
	/// True while a zoom is still easing toward its target field of view.
	/// </summary>
	public bool isAnimating
	{
		get { return zooming; }
	}

	public void zoomIn()
	{
		zoomTo(Mathf.Max(minFieldOfView, gameCamera.fieldOfView - zoomStep));
	}

	public void zoomOut()
	{
		zoomTo(Mathf.Min(maxFieldOfView, gameCamera.fieldOfView + zoomStep));
	}

	void zoomTo(float fieldOfView)
	{
		targetFieldOfView = fieldOfView;
		zooming = gameCamera.fieldOfView != targetFieldOfView;
	}

	void Update()
	{
		if (zooming) {
			gameCamera.fieldOfView = Mathf.MoveTowards(gameCamera.fieldOfView, targetFieldOfView, zoomSpeed * Time.deltaTime);
			zooming = gameCamera.fieldOfView != targetFieldOfView;
		}
	}
}
