// The map scenes: parking levels, the player car, the cameras and the level UI.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Map_1_1 .. Map_4_1: nine levels, the intro, the player car (5 skins), the cameras, the
	/// level UI (HUD, controls, pause, complete, fail and end panels) and its tweens.</summary>
	static partial void Map(string name)
	{
		// Makes a named child of parent at a world position, turned about the y axis by heading
		// degrees.
		GameObject Place(string name, GameObject parent, Vector3 position, float heading)
		{
			GameObject go = Kit.Obj(name, parent);
			go.transform.position = position;
			go.transform.eulerAngles = new Vector3(0f, heading, 0f);
			return go;
		}

		// Each start faces its spots straight ahead (the last one wins); levels 3, 6 and 9 have two.
		ParkingManager parking = Kit.Make<ParkingManager>("ParkingManager");
		parking.levelArray = new ParkingManager.LevelClass[9];
		for (int i = 0; i < 9; i++)
		{
			GameObject level = Kit.Obj("Level" + (i + 1), parking.gameObject);
			// Headings cycle through 0, 90, 180 and 270 over the levels, so level 6 (i = 5) faces
			// 90 degrees.
			float heading = 90f * (i % 4);
			// Starts sit 60 units apart on x. The farthest spot is 24 ahead, so each level's spots
			// stay short of its neighbours' starts.
			Vector3 start = new Vector3(60f * i, 0f, 0f);
			// This is the unit vector of the heading in the x-z plane. Up to rounding, 0 gives
			// (0,0,1), 90 gives (1,0,0) and 180 gives (0,0,-1).
			Vector3 ahead = new Vector3(Mathf.Sin(heading * Mathf.Deg2Rad), 0f, Mathf.Cos(heading * Mathf.Deg2Rad));
			// For i = 2 (level 3), the start is (120,0,0) facing 180, so its spots land at
			// (120,0,-12) and (120,0,-24). One-spot levels put their spot 20 ahead.
			parking.levelArray[i] = new ParkingManager.LevelClass
			{
				container = level,
				startCar = Place("Start", level, start, heading).transform,
				parkingSpotArray = i % 3 == 2
					? new[] { Place("Spot1", level, start + ahead * 12f, heading), Place("Spot2", level, start + ahead * 24f, heading) }
					: new[] { Place("Spot1", level, start + ahead * 20f, heading) },
			};
		}

		parking.cinematicIntro = Kit.Obj("CinematicIntro");
		// The tween is enabled here so the intro runs from the first frame, then calls
		// cinematicComplete on parking.
		Kit.Tween<UITweener>(parking.cinematicIntro, 3f, parking, "cinematicComplete").enabled = true;

		// The same object is kept as car for the parts added below.
		GameObject car = parking.playerCar = Kit.Obj("PlayerCar");
		Kit.Add<Rigidbody>(car);
		Kit.Add<CarController>(car);
		Kit.Add<CarCollision>(car);
		CarSkinElement[] skins = new CarSkinElement[5];
		// Each skin is a child of the car. Its light objects are made inside the callback, where
		// s.gameObject already exists.
		for (int i = 0; i < skins.Length; i++)
			skins[i] = Kit.Make<CarSkinElement>("Car" + (i + 1), car, s =>
			{
				s.brakeLights = Kit.Obj("BrakeLights", s.gameObject);
				s.reverseLights = Kit.Obj("ReverseLights", s.gameObject);
			});
		// The container gets the array only after all five skins are filled in.
		Kit.Add<CarSkinContainer>(car, c => c.cars = skins);
		parking.arrowCarPrefab = Kit.Prefab("ArrowCar");

		CameraManager cameras = Kit.Make<CameraManager>("CameraManager");
		cameras.freeRig = Kit.Make<FreeLookCam>("FreeLookRig", cameras.gameObject);
		cameras.followRig = Kit.Obj("FollowRig", cameras.gameObject);
		cameras.gameCamera = Kit.Make<Camera>("GameCamera", cameras.gameObject);
		// Tagged MainCamera so Camera.main, which looks up that tag, can find this camera.
		cameras.gameCamera.gameObject.tag = "MainCamera";

		GameObject ui = Kit.UIRoot();

		LevelUIManager levelUI = Kit.Make<LevelUIManager>("LevelUIManager", ui);
		levelUI.uiCamera = ui.transform.GetChild(0).GetComponent<UICamera>();
		levelUI.introPanel = Kit.Obj("IntroPanel", ui);

		GameObject hud = levelUI.hudPanel = Kit.Obj("HUD", ui);
		// Three labels in the order minutes, seconds, hundredths, each starting at "00".
		levelUI.timeLabel = Kit.Array(Kit.Label("Minutes", hud, "00"), Kit.Label("Seconds", hud, "00"), Kit.Label("Hundredths", hud, "00"));
		levelUI.lifeHolder = new GameObject[3];
		for (int i = 0; i < 3; i++) levelUI.lifeHolder[i] = Kit.Sprite("Life" + (i + 1), hud, "life").gameObject;
		// The toggle's onChange is wired to cameraChange on levelUI.
		levelUI.cameraButton = Kit.Make<UIToggle>("CameraToggle", hud, t => t.onChange = Kit.Calls(levelUI, "cameraChange"));
		Kit.Make<PanButtonCamera>("PanButton", hud);
		Kit.Make<SkipAdsButton>("SkipAdsButton", hud);

		levelUI.startFlag = Kit.Sprite("StartFlag", ui, "start_flag").gameObject;
		Kit.Tween<UITweener>(levelUI.startFlag, 1f, levelUI, "startFlagComplete").enabled = true;
		// The flag is deactivated after its tween is enabled. An inactive object gets no Update,
		// so the tween waits and plays its 1 s only once the flag is shown, then calls
		// startFlagComplete.
		levelUI.startFlag.SetActive(false);
		levelUI.hitCarSprite = Kit.Sprite("HitCar", ui, "hit_car").gameObject;
		// Left as Kit.Tween makes it, unlike the intro and start-flag tweens, which are enabled by
		// hand.
		Kit.Tween<UITweener>(levelUI.hitCarSprite, 0.3f, levelUI, "completeHitCar");
		levelUI.freeCameraTut = Kit.Obj("FreeCameraTut", ui);
		levelUI.tutorialPanel = Kit.Make<TutorialPanel>("TutorialPanel", ui, t => t.moreGamesObject = Kit.Obj("MoreGames", t.gameObject)).gameObject;

		levelUI.carController = Kit.Make<MobileController1>("Controls", ui, c =>
		{
			c.accButton = Kit.Make<IsPressedButton>("AccPedal", c.gameObject);
			c.brakeButton = Kit.Make<IsPressedButton>("BrakePedal", c.gameObject);
			c.wheelControllerScript = Kit.Make<SteeringWheelScript>("Wheel", c.gameObject, w => w.transform.position = new Vector3(150f, 150f, 0f));
			// The four atlas names share the shift_ prefix that the animation below is given, and
			// the stick starts on shift_00.
			UIAtlas atlas = Kit.Atlas(c.gameObject, "shift_00", "shift_01", "shift_02", "shift_03");
			GameObject stick = Kit.Sprite("ShiftStick", c.gameObject, "shift_00", atlas).gameObject;
			Kit.Add<CustomSpriteAnimation>(stick, a => { a.mPrefix = "shift_"; a.loop = false; a.delay = 0.05f; });
			// The ShiftStickButton sits on the same object as the stick's animation.
			c.shiftStick = Kit.Add<ShiftStickButton>(stick);
		});

		PausePanel pause = levelUI.pausePanel = Kit.Make<PausePanel>("PausePanel", ui);
		pause.mainPanel = Kit.Obj("MainPanel", pause.gameObject);
		Kit.Tween<UITweener>(pause.mainPanel, 0.3f);
		// Hiding the main panel uses a separate object and tween, whose end calls
		// completeResumeTween. MainShow uses the panel's own tween.
		GameObject mainHide = Kit.Tweened("MainHide", pause.gameObject, 0.3f, pause, "completeResumeTween");
		pause.soundPanel = Kit.Obj("SoundPanel", pause.gameObject);
		Kit.Tween<UITweener>(pause.soundPanel, 0.3f, pause, "completeSettingsShow");
		GameObject settingsHide = Kit.Tweened("SettingsHide", pause.soundPanel, 0.3f, pause, "completeSettingsHide");
		// Both knobs report to the pause panel: sound through updateSound and music through
		// updateMusic. They sit 300 units apart on x.
		pause.soundKnob = Kit.Knob("SoundKnob", pause.soundPanel, new Vector3(300f, 200f, 0f), pause.gameObject, "updateSound");
		pause.musicKnob = Kit.Knob("MusicKnob", pause.soundPanel, new Vector3(600f, 200f, 0f), pause.gameObject, "updateMusic");

		CompletePanel complete = Kit.Make<CompletePanel>("CompletePanel", ui, p =>
		{
			p.packLabel = Kit.Label("PackLabel", p.gameObject);
			p.levelLabel = Kit.Label("LevelLabel", p.gameObject);
			p.tweenStars = new UITweener[3];
			for (int i = 0; i < 3; i++)
				p.tweenStars[i] = Kit.Tween<TweenScale>(Kit.Sprite("Star" + (i + 1), p.gameObject, "star").gameObject, 0.3f);
		});
		// TweenScale starts with from and to both at one, so the stars would not grow without
		// this. The line makes them scale from nothing to full size. The cast in foreach holds
		// because each star was made as a TweenScale.
		foreach (TweenScale star in complete.tweenStars) { star.from = Vector3.zero; star.to = Vector3.one; }
		Kit.Tween<UITweener>(complete.gameObject, 0.5f, complete, "animationComplete");
		// The level UI keeps the panel's object, not the CompletePanel component.
		levelUI.completePanel = complete.gameObject;

		levelUI.endPanel = Kit.Obj("EndPanel", ui);
		Kit.Tween<UITweener>(levelUI.endPanel, 0.5f);
		levelUI.failPanel = Kit.Make<FailPanel>("FailPanel", ui, p =>
		{
			p.packLabel = Kit.Label("PackLabel", p.gameObject);
			p.levelLabel = Kit.Label("LevelLabel", p.gameObject);
		}).gameObject;
		Kit.Tween<UITweener>(levelUI.failPanel, 0.5f);

		// Binds each group name to the object whose tween it plays. MainHide and SettingsHide
		// point at the extra objects made above, not at the panels.
		Kit.Tweens(ui,
			Kit.Group("CarHitStart", levelUI.hitCarSprite),
			Kit.Group("FailPanelShow", levelUI.failPanel),
			Kit.Group("CompletePanelShow", levelUI.completePanel),
			Kit.Group("EndPanelShow", levelUI.endPanel),
			Kit.Group("MainShow", pause.mainPanel),
			Kit.Group("MainHide", mainHide),
			Kit.Group("SettingsShow", pause.soundPanel),
			Kit.Group("SettingsHide", settingsHide));
	}
}
