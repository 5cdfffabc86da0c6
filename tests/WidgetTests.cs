/*
 * Checks the UI widgets: tweens played by name, the title screen, the settings knob, dynamic
 * tables, level and pack buttons, the shift stick animation, car skins, flares and random sign
 * materials. Test objects are made inside Host.Build, then frames are stepped with Host.Frame or
 * Host.Run and widget state is read back. Open boots the game before loading a scene, so saved
 * data and managers are already set up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests : GameTest
{
	/// <summary>
	/// Builds one object with a disabled tweener and a TweenList that registers that object under
	/// the given name, so the manager can play it by name.
	/// </summary>
	static UITweener Listed(string name)
	{
		UITweener tween = null;
		Host.Build(() =>
		{
			GameObject go = new GameObject(name);
			tween = go.AddComponent<UITweener>();
			tween.enabled = false;
			go.AddComponent<TweenList>().localTweens = new[] { new TweenList.CustomNguiTween { name = name, tweens = new[] { go } } };
		});
		return tween;
	}

	static void Open(string scene)
	{
		Boot();
		Host.LoadScene(scene);
		Host.Frame();
	}

	/// <summary>The garage's buy button and error label tween by name; replaying restarts.</summary>
	[Fact]
	public void GarageTweensPlayByName()
	{
		Open("Garage");
		UIWidget buy = Find("BuyButton").GetComponent<UIWidget>(), error = Find("ErrorLabel").GetComponent<UIWidget>();
		Send("Garage", "clickRight");
		Send("Garage", "clickNext");
		Host.Run(0.5f);
		Assert.Equal(1f, buy.alpha);
		Assert.Equal(1f, error.alpha);

		Send("Garage", "clickNext");
		Send("Garage", "clickLeft");
		Host.Frame();
		// Going back to the first car fades the error label out and, after half a second, the buy
		// button too.
		Assert.True(error.alpha < 0.1f);
		Host.Run(0.5f);
		Assert.Equal(0f, buy.alpha);
	}

	[Fact]
	public void TweenNamesAreUniqueNonEmptyAndFreedOnDestroy()
	{
		TweenManger tweens = TweenManger.Instance;
		// The second "A" collides with the first and the empty name is rejected, so only the first
		// tweener is enabled.
		UITweener first = Listed("A"), second = Listed("A"), blank = Listed("");
		tweens.playForward("A");
		tweens.playForward("");
		Assert.True(Printed("Error: There is another tween with the same name"));
		Assert.True(first.enabled);
		Assert.False(second.enabled);
		Assert.False(blank.enabled);

		// Destroying the first object frees the name, so a later "A" registers and playForward
		// restarts it from 0.
		Object.DestroyImmediate(first.gameObject);
		UITweener later = Listed("A");
		later.tweenFactor = 0.5f;
		tweens.playForward("A");
		Assert.Equal(0f, later.tweenFactor);

		later.tweenFactor = 0.5f;
		tweens.continueForward("A");
		tweens.continueReverse("A");
		tweens.continueReverse("A");
		tweens.playForward("A");
		// The factor left by the continue calls is 0.5 after playForward, and two playReverse
		// calls leave it at 1.
		Assert.Equal(0.5f, later.tweenFactor);
		tweens.playReverse("A");
		tweens.playReverse("A");
		Assert.Equal(1f, later.tweenFactor);
	}

	/// <summary>Title screen: fps label, UI scaled to the camera, the logo cycling while paused; SetAlpha.</summary>
	[Fact]
	public void TitleWidgetsRun()
	{
		Boot();
		UILabel fps = Find("FpsLabel").GetComponent<UILabel>();
		Assert.Equal("50.00 FPS", fps.text);
		Assert.Equal(Color.green, fps.color);
		// The expected scale is 500/720, about 0.6944, checked to four decimals.
		Assert.Equal(500f / 720f, Find("UIRoot").transform.localScale.x, 4);

		UITexture logo = Find("Logo").GetComponent<UITexture>();
		string shown = "";
		// Time is stopped, yet the logo keeps cycling, so the cycle does not depend on scaled
		// time.
		Time.timeScale = 0f;
		for (int i = 0; i < 250; i++)
		{
			Host.Frame();
			// Appends a texture name only when it changes, so shown records the cycle order.
			if (logo.mainTexture != null && !shown.EndsWith(logo.mainTexture.name)) shown += logo.mainTexture.name;
		}
		Assert.Contains("logo_3logo_1logo_2", shown);

		UIWidget widget = null;
		Host.Build(() =>
		{
			widget = new GameObject("Faded").AddComponent<UIWidget>();
			widget.gameObject.AddComponent<SetAlpha>().alpha = 0.3f;
		});
		Assert.Equal(0.3f, widget.alpha);
	}

	/// <summary>The settings knob turns within one turn, 0..1, and reports every frame only while held.</summary>
	[Fact]
	public void KnobStaysWithinOneTurn()
	{
		Open("Settings");
		UICustomKnob knob = Find("SoundKnob").GetComponent<UICustomKnob>();
		PersistentObjectData saved = DataManager.Instance.persistentObject;
		UICamera.currentTouch.pos = new Vector2(400f, 200f);
		Send("SoundKnob", "OnPress", true);
		// Each row is x, y and the expected value: one clockwise turn takes the knob from 1 down
		// to 0, and the last rows pin its behaviour past the end of the turn.
		float[,] drag = { { 300, 100, 1 }, { 400, 200, 0.75f }, { 300, 300, 0.5f }, { 200, 200, 0.25f }, { 300, 100, 0 }, { 400, 200, 0 }, { 300, 100, 0.25f } };
		for (int i = 0; i < drag.GetLength(0); i++)
		{
			UICamera.currentTouch.pos = new Vector2(drag[i, 0], drag[i, 1]);
			Host.Frame();
			Assert.Equal(drag[i, 2], knob.value, 4);
			Assert.Equal(knob.value, saved.soundVolume);
		}
		saved.soundVolume = 0.9f;
		// While the knob is held, it rewrites the saved volume every frame, overwriting the 0.9.
		Host.Frame();
		Assert.Equal(knob.value, saved.soundVolume);

		Send("SoundKnob", "OnPress", false);
		UICamera.currentTouch.pos = new Vector2(200f, 200f);
		saved.soundVolume = 0.9f;
		Host.Frame();
		// After release, moving the touch no longer turns the knob, and the saved volume keeps the
		// value written to it.
		Assert.Equal(0.25f, knob.value, 4);
		Assert.Equal(0.9f, saved.soundVolume);
	}

	[Fact]
	public void LevelTableCopiesUpToNumber()
	{
		Open("LevelSelect");
		DynamicTable table = Find("Levels").GetComponent<DynamicTable>();
		// Expected child names: Names(3) gives element00, element01, element02.
		IEnumerable<string> Names(int n) => Enumerable.Range(0, n).Select(i => "element" + i.ToString("00"));
		Assert.Equal(Names(12), table.transform.Select(t => t.gameObject.name));
		table.number = 3;
		table.refresh();
		Assert.Equal(Names(3), table.transform.Select(t => t.gameObject.name));
		// Shrinking destroys the extra copies rather than just hiding them.
		Assert.DoesNotContain(Host.Objects, o => o.name == "element05");
		table.number = 5;
		table.refresh();
		Assert.Equal(Names(5), table.transform.Select(t => t.gameObject.name));

		DynamicTable made = null;
		Host.Build(() => made = Kit.Make<DynamicTable>("Made", null, t => { t.element = Kit.Prefab("Cell"); t.number = 2; t.refreshOnAwake = true; }));
		GameObject copy = (GameObject)Object.Instantiate(made.gameObject);
		// Copying a table that refreshes on Awake still gives exactly two children, not the two
		// copied plus two new ones.
		Assert.Equal(Names(2), copy.transform.Select(t => t.gameObject.name));
	}

	/// <summary>Level buttons hide zero stars; pack buttons show one skin each; the list scrolls.</summary>
	[Fact]
	public void LevelAndPackButtonsShowProgress()
	{
		Boot();
		DataManager data = DataManager.Instance;
		// Level 0 gets three stars and level 11 gets two; level 1 stays without stars.
		data.levelComplete(3);
		data.currentLevel = 11;
		data.levelComplete(2);
		data.currentLevel = 0;
		Host.LoadScene("LevelSelect");
		Host.Frame();
		UISprite Stars(string level) => Find(level).GetComponent<StateButton>().stars;
		Assert.True(Stars("element00").enabled);
		Assert.Equal("stars_3", Stars("element00").spriteName);
		Assert.False(Stars("element01").enabled);

		PackButton[] packs = Enumerable.Range(1, 3).Select(i => Find("PackButton" + i).GetComponent<PackButton>()).ToArray();
		// One digit per pack skin, 1 when active, so "001" means the third skin of that pack
		// shows.
		string Skins() => string.Join(" ", packs.Select(p => string.Concat(p.skins.Select(s => s.activeSelf ? 1 : 0))));
		Assert.Equal("001 010 100", Skins());
		Assert.Equal("pack_2", packs[1].sprites[1].spriteName);
		Send("LevelSelect", "clickPack", packs[1].gameObject);
		Assert.Equal("010 001 100", Skins());
		Assert.Equal("pack_selected_2", packs[1].sprites[2].spriteName);

		Send("ScrollView", "scrollUp");
		// A scroll up moves the list to y = -1.
		Assert.Equal(-1f, Find("ScrollView").transform.position.y);
	}

	/// <summary>
	/// Presses the stick, steps the given frames and records each new sprite name, then strips the
	/// "shift_" prefix.
	/// </summary>
	static string Shift(int frames)
	{
		UISprite sprite = Find("ShiftStick").GetComponent<UISprite>();
		string shown = sprite.spriteName;
		Send("ShiftStick", "OnPress", true);
		for (int i = 0; i < frames; i++)
		{
			Host.Frame();
			if (!shown.EndsWith(sprite.spriteName)) shown += " " + sprite.spriteName;
		}
		return shown.Replace("shift_", "");
	}

	/// <summary>The map's shift stick animates its prefix frames in name order, stops at each end
	/// without loop and wraps with it; each end unlocks the stick.</summary>
	[Fact]
	public void ShiftStickFramesRunToEachEnd()
	{
		Play();
		CustomSpriteAnimation anim = Find("ShiftStick").GetComponent<CustomSpriteAnimation>();
		// Putting "shift_04" at the front of the atlas shows the frames are sorted by name; "knob"
		// lacks the prefix and must be skipped.
		anim.GetComponent<UISprite>().atlas.spriteList.Insert(0, new UISpriteData { name = "shift_04" });
		anim.GetComponent<UISprite>().atlas.spriteList.Add(new UISpriteData { name = "knob" });
		anim.namePrefix = "shift";
		Assert.Equal("00 01 02 03 04", Shift(25));
		Assert.False(anim.isPlaying);
		// Without loop, each press runs to one end and stops, and the next press runs back.
		Assert.Equal("04 03 02 01 00", Shift(25));

		anim.loop = true;
		// With loop, the frames wrap from 04 back to 00.
		Assert.StartsWith("00 01 02 03 04 00 01", Shift(25));
		Send("ShiftStick", "OnPress", true);
		Assert.True(anim.GetComponent<ShiftStickButton>().value);
	}

	[Fact]
	public void CarLooksFollowTheChosenCar()
	{
		Boot();
		DataManager.Instance.buyNewCar(2);
		Host.LoadScene("Garage");
		Host.Frame();
		Send("Garage", "clickRight");
		Send("Garage", "clickRight");
		Send("Car3", "setMaterial", 2);
		GameObject spot = Find("SpotLight");
		Assert.Equal("car_gold", Find("Body").GetComponent<Renderer>().material.name);
		Assert.True(spot.activeSelf);
		Send("Car3", "setMaterial", 1);
		Assert.Equal("car_blue", Find("Body").GetComponent<Renderer>().material.name);
		Assert.False(spot.activeSelf);

		Send("Garage", "clickNext");
		Host.Run(3f);
		CarSkinContainer car = Find("PlayerCar").GetComponent<CarSkinContainer>();
		// Two right clicks select the third car, so in the level only that skin is active and
		// current.
		Assert.Equal(new[] { false, false, true, false, false }, car.cars.Select(c => c.gameObject.activeSelf));
		Assert.Same(car.cars[2], car.currentSkin);
	}

	/// <summary>Flares dim with camera distance clamped to 10..100; signs may get any material.</summary>
	[Fact]
	public void FlaresDimAndSignsPickAnyMaterial()
	{
		Material[] materials = { new Material("a"), new Material("b") };
		List<LensFlare> flares = new List<LensFlare>();
		List<Renderer> signs = new List<Renderer>();
		Host.Build(() =>
		{
			GameObject cam = new GameObject("Cam");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			foreach (float z in new[] { 5f, 20f, 500f })
			{
				GameObject flare = new GameObject("Flare");
				flare.transform.position = new Vector3(0f, 0f, z);
				flares.Add(flare.AddComponent<LensFlare>());
				flare.AddComponent<DimFlares>();
			}
			for (int i = 0; i < 20; i++)
			{
				GameObject sign = new GameObject("Sign");
				signs.Add(sign.AddComponent<Renderer>());
				sign.AddComponent<RandomTexture>().materials = materials;
			}
		});
		Host.Frame();
		// Brightness is 4 divided by the distance clamped to 10..100: 5→10 gives 0.4, 20 gives
		// 0.2, 500→100 gives 0.04.
		Assert.Equal(new[] { 0.4f, 0.2f, 0.04f }, flares.Select(f => f.brightness));
		// With 20 signs and two materials, both materials are expected to be picked.
		Assert.Equal(2, signs.Select(s => s.material).Distinct().Count());
	}
}
