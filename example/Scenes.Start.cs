// The start scenes: preloader (with the persistent managers), title screen, settings and credits.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Preloader: the persistent managers, the intro (2 s, then endAnimation), WebPreloader
	/// and a more-games button; the Transition and PurchaseFailed prefabs.</summary>
	static partial void Preloader()
	{
		// A null parent makes this a root object. gameType overrides the component's own default
		// only when one was given.
		Kit.Make<GameManager>("GameManager", null, g =>
		{
			if (gameType != null) g.gameType = gameType.Value;
			g.bundleId = "com.example.parking";
		});
		Kit.Make<AnalyticsManager>("AnalyticsManager");
		Kit.Make<AdMobCustomManager>("AdMobCustomManager");
		// One root object carries both AudioController and SoundManager.
		Kit.Add<SoundManager>(Kit.Make<AudioController>("SoundManager").gameObject);
		GameObject failed = Kit.Prefab("PurchaseFailed");
		Kit.Add<PurchaseFailed>(failed);
		// The store gets the PurchaseFailed prefab made just above.
		Kit.Make<StoreManager>("StoreManager", null, s => s.failedPanel = failed);
		Kit.Make<MobileManager>("MobileManager");
		GameObject transition = Kit.Prefab("Transition");
		// The transition prefab is put on Kit's UI layer.
		transition.layer = Kit.UILayer;
		Transition t = Kit.Add<Transition>(transition, c => c.loadingBar = Kit.Make<UISpriteAnimation>("LoadingBar", transition));
		// StartTransition's 0.4 s curtain calls endFirstTransition on the Transition. StartLoading
		// (0.2 s) and EndTransition (0.4 s) call nothing.
		Kit.Tweens(transition,
			Kit.Group("StartTransition", Kit.Tweened("Curtain", transition, 0.4f, t, "endFirstTransition")),
			Kit.Group("StartLoading", Kit.Tweened("Loading", transition, 0.2f)),
			Kit.Group("EndTransition", Kit.Tweened("CurtainOut", transition, 0.4f)));
		// TransitionManager gets the prefab with its loading bar and tween groups already in
		// place.
		Kit.Make<TransitionManager>("TransitionManager", null, m => m.transitionPrefab = transition);
		Kit.Make<WebManager>("WebManager", null, w =>
		{
			w.cobrand = WebManager.Cobrands.fog;
			w.cobrandUrls = Kit.Array("", "https://fog.example.com", "https://zensavia.example.com", "https://y8.example.com", "https://pridaragames.example.com");
			w.moreGamesUrl = "https://games.example.com/?zone=";
		});
		GameObject root = Kit.UIRoot();
		Preloader preloader = Kit.Make<Preloader>("Preloader", root);
		// Enabled so the intro tween starts at once.
		Kit.Tween<UITweener>(preloader.gameObject, 2f, preloader, "endAnimation").enabled = true;
		Kit.Make<WebPreloader>("WebPreloader", root, w => w.thumbsObject = Kit.Obj("Thumbs", w.gameObject));
		// This button is marked with the preloader zone.
		Kit.Make<MoreGamesButton>("MoreGamesButton", root, m => m.zone = MoreGamesButton.mZones.preloader);
	}

	/// <summary>Titlescreen: the camera circling the car, the menu buttons, the store, site and
	/// cobrand buttons, the fps label and the animated logo.</summary>
	static partial void Titlescreen()
	{
		GameObject car = Kit.Obj("Car");
		GameObject cam = Kit.Obj("MainCamera");
		// Tagged so Camera.main finds it, and placed 3 units up and 8 back from the origin.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 3f, -8f);
		Kit.Add<Camera>(cam);
		// RotateCamera turns around the car's transform. The rotate button below is given this
		// same component.
		RotateCamera rotate = Kit.Add<RotateCamera>(cam, r => r.target = car.transform);
		GameObject root = Kit.UIRoot();
		// ScaleStretch is given a 1280 by 720 panel.
		Kit.Add<ScaleStretch>(root, s => s.panelRect = new Vector2(1280f, 720f));
		Kit.Make<RotateCameraButton>("RotateButton", root, b => b.cam = rotate);
		// Each row pairs a button name with the scene it opens, and every one of these buttons
		// also gets a ButtonSound.
		string[,] menu = { { "PlayButton", "LevelSelect" }, { "SettingsButton", "Settings" }, { "CreditsButton", "Credits" } };
		for (int i = 0; i < menu.GetLength(0); i++)
			Kit.Add<ButtonSound>(Kit.Navigate(menu[i, 0], root, menu[i, 1]).gameObject);
		// The more-games button also gets ButtonHidePlatform.
		Kit.Add<ButtonHidePlatform>(Kit.Make<MoreGamesButtonPlatform>("MoreGamesButton", root).gameObject);
		Kit.Make<ButtonSimpleUrl>("SiteButton", root, b => b.url = "https://www.example.com");
		GameObject cobrand = Kit.Sprite("CobrandButton", root).gameObject;
		// The cobrand sprite gets a UIButton and a CobrandButton on the same object.
		Kit.Add<UIButton>(cobrand);
		Kit.Add<CobrandButton>(cobrand);
		Kit.Add<FpsCounter>(Kit.Label("FpsLabel", root).gameObject);
		// The logo's frames are three textures, logo_1 to logo_3.
		Kit.Add<FramesAnimation>(Kit.Make<UITexture>("Logo", root).gameObject,
			f => f.textures = Kit.Array(new Texture("logo_1"), new Texture("logo_2"), new Texture("logo_3")));
	}

	/// <summary>Settings: the sound and music knobs, the analytics toggle, the reset buttons and back.</summary>
	static partial void Settings()
	{
		GameObject root = Kit.UIRoot();
		Settings settings = Kit.Make<Settings>("Settings", root);
		// The knobs sit at x 300 and 700 and report to settings through updateSound and
		// updateMusic.
		settings.soundSlider = Kit.Knob("SoundKnob", root, new Vector3(300f, 200f, 0f), settings.gameObject, "updateSound");
		settings.musicSlider = Kit.Knob("MusicKnob", root, new Vector3(700f, 200f, 0f), settings.gameObject, "updateMusic");
		// The analytics toggle's onChange is wired to disableAnalytics on settings.
		settings.analyticsCheck = Kit.Make<UIToggle>("AnalyticsToggle", root, t => t.onChange = Kit.Calls(settings, "disableAnalytics"));
		// The reset buttons get only a UIButton; no handler is attached to them in this scene.
		Kit.Add<UIButton>(Kit.Sprite("ResetProgressButton", root, "reset_progress").gameObject);
		Kit.Add<UIButton>(Kit.Sprite("ResetTransactionsButton", root, "reset_transactions").gameObject);
		Kit.Navigate("BackButton", root, "Titlescreen");
	}

	/// <summary>Credits: the games table with Game1 and Game2 and back.</summary>
	static partial void Credits()
	{
		GameObject root = Kit.UIRoot();
		Credits credits = Kit.Make<Credits>("Credits", root);
		credits.table = Kit.Make<UITable>("Table", credits.gameObject);
		// The loop runs over the gameUrls array that the Credits component already has. It only
		// gives each entry its sprite object, named Game1, Game2 and so on.
		for (int i = 0; i < credits.gameUrls.Length; i++)
			credits.gameUrls[i].gameObject = Kit.Sprite("Game" + (i + 1), credits.table.gameObject, "game" + (i + 1)).gameObject;
		Kit.Navigate("BackButton", root, "Titlescreen");
	}
}
