using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}

	static void Click(string message)
	{
		Send("LevelUIManager", message);
	}

	/// <summary>The gas pedal drives, the wheel turns left, the shift stick reverses, the brake stops.</summary>
	[Fact]
	public void PedalsWheelAndShiftStickDriveTheCar()
	{
		ParkingManager parking = Play();
		Transform car = parking.playerCar.transform;
		CarController engine = parking.playerCar.GetComponent<CarController>();
		Send("AccPedal", "OnPress", true);
		Host.Run(1f);
		Assert.True(car.position.z > 1f);
		UICamera.currentTouch.pos = new Vector2(250f, 150f);
		Send("Wheel", "OnPress", true);
		UICamera.currentTouch.pos = new Vector2(150f, 250f);
		Host.Run(0.5f);
		Assert.InRange(car.eulerAngles.y, 300f, 359f);
		Send("Wheel", "OnPress", false);
		Send("ShiftStick", "OnPress", true);
		Host.Run(2f);
		Assert.True(engine.speed < 0f);
		Send("AccPedal", "OnPress", false);
		Send("BrakePedal", "OnPress", true);
		Host.Run(1f);
		Assert.Equal(0f, engine.speed);
	}

	/// <summary>Keyboard throttle is halved, Space alone brakes at half and with the brake pedal in
	/// full; outside play the car stops whatever the input.</summary>
	[Fact]
	public void ThrottleAndBrakeAreScaledAndTheCarStopsOutsidePlay()
	{
		ParkingManager parking = Play();
		Transform car = parking.playerCar.transform;
		CarController engine = parking.playerCar.GetComponent<CarController>();
		Host.SetAxis("Vertical", 1f);
		Host.SetAxis("Horizontal", -1f);
		Host.Frame();
		Assert.Equal(0.099f, engine.speed, 4);
		Assert.InRange(car.eulerAngles.y, 359f, 359.99f);
		Host.SetAxis("Vertical", 0f);
		Host.SetAxis("Horizontal", 0f);
		engine.speed = 4f;
		Host.SetKey(KeyCode.Space, true);
		Host.Frame();
		Assert.Equal(3.76f, engine.speed, 4);
		Send("BrakePedal", "OnPress", true);
		Host.Frame();
		Assert.Equal(3.3224f, engine.speed, 4);
		Host.SetKey(KeyCode.Space, false);
		Send("BrakePedal", "OnPress", false);
		Host.SetAxis("Vertical", 1f);
		Click("pauseClick");
		Vector3 at = car.position;
		Host.Run(1f);
		Assert.Equal(0f, engine.speed);
		Assert.Equal(at, car.position);
	}

	/// <summary>The toggle switches to the follow rig (saved), zoom in eases to 50 degrees, the pan
	/// button turns the free rig, and the title camera circles the car.</summary>
	[Fact]
	public void CamerasSwitchZoomPanAndCircle()
	{
		Play();
		Send("CameraToggle", "OnClick");
		Assert.True(Shown("FollowRig"));
		Assert.False(Shown("FreeLookRig"));
		Click("zoomInClick");
		Host.Run(1f);
		Assert.Equal(50f, Find("GameCamera").GetComponent<Camera>().fieldOfView);
		UICamera.currentTouch.pos = new Vector2(500f, 300f);
		Send("PanButton", "OnPress", true);
		UICamera.currentTouch.pos = new Vector2(600f, 300f);
		Host.Frame();
		Assert.Equal(3f, Find("FreeLookRig").transform.eulerAngles.y, 3);
		Host.LoadScene("Titlescreen");
		Transform cam = Find("MainCamera").transform;
		Host.Run(1f);
		Assert.Equal(8f * Mathf.Sin(185f * Mathf.Deg2Rad), cam.position.x, 2);
		Assert.Equal(64f, cam.position.x * cam.position.x + cam.position.z * cam.position.z, 3);
		Restart();
		Assert.False(DataManager.Instance.persistentObject.cameraType);
	}

	/// <summary>While a zoom animates the toggle is refused and flips back; the free camera hint
	/// shows only the first time in a session.</summary>
	[Fact]
	public void CameraToggleRefusedWhileZoomingAndHintShownOnce()
	{
		Play();
		UIToggle toggle = Find("CameraToggle").GetComponent<UIToggle>();
		Send("CameraToggle", "OnClick");
		Click("zoomInClick");
		Send("CameraToggle", "OnClick");
		Assert.False(toggle.value);
		Assert.True(Shown("FollowRig"));
		Assert.False(Shown("FreeCameraTut"));
		Host.Run(1f);
		Send("CameraToggle", "OnClick");
		Assert.True(Shown("FreeLookRig"));
		Assert.True(Shown("FreeCameraTut"));
		Host.LoadScene("Map_1_1");
		Host.Frame();
		Click("skipIntro");
		Host.Run(1.5f);
		Send("CameraToggle", "OnClick");
		Send("CameraToggle", "OnClick");
		Assert.True(Shown("FreeLookRig"));
		Assert.False(Shown("FreeCameraTut"));
	}

	/// <summary>Zoom stays within 30..70 degrees and a click while zooming is ignored.</summary>
	[Fact]
	public void ZoomStaysWithinItsLimits()
	{
		Play();
		Camera camera = Find("GameCamera").GetComponent<Camera>();
		Click("zoomInClick");
		Host.Frame();
		Click("zoomInClick");
		Host.Run(1f);
		Assert.Equal(50f, camera.fieldOfView);
		for (int i = 0; i < 3; i++) { Click("zoomOutClick"); Host.Run(1f); }
		Assert.Equal(70f, camera.fieldOfView);
		for (int i = 0; i < 5; i++) { Click("zoomInClick"); Host.Run(1f); }
		Assert.Equal(30f, camera.fieldOfView);
	}
}
