// The menu scenes: level select and garage.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>LevelSelect: the packs table (3 PackButtons), the levels table (a DynamicTable making
	/// element00..element11) in a scroll view, the swap tween and the back button.</summary>
	static partial void LevelSelect()
	{
		GameObject root = Kit.UIRoot();
		LevelSelect select = Kit.Make<LevelSelect>("LevelSelect", root);
		select.packs = Kit.Make<UITable>("Packs", select.gameObject);
		// Indexes 0 to 2 mean locked, unlocked and selected in skins, sprites and prefix alike, so
		// the three arrays must keep the same order.
		string[] skins = { "Locked", "Unlocked", "Selected" };
		for (int i = 1; i <= 3; i++)
		{
			GameObject button = Kit.Obj("PackButton" + i, select.packs.gameObject);
			UISprite[] sprites = new UISprite[3];
			// The sprites are made with no sprite name here.
			for (int s = 0; s < 3; s++) sprites[s] = Kit.Sprite(skins[s], button);
			Kit.Add<PackButton>(button, p =>
			{
				p.skins = Kit.Array(sprites[0].gameObject, sprites[1].gameObject, sprites[2].gameObject);
				p.sprites = sprites;
				p.prefix = Kit.Array("pack_locked_", "pack_", "pack_selected_");
			});
		}
		GameObject scroll = Kit.Obj("ScrollView", select.gameObject);
		Kit.Add<UIScrollView>(scroll);
		Kit.Add<ScrollControl>(scroll);
		select.levels = Kit.Make<UITable>("Levels", scroll);
		// This single LevelButton under the table is the element handed to DynamicTable below.
		GameObject level = Kit.Obj("LevelButton", select.levels.gameObject);
		Kit.Add<StateButton>(level, b =>
		{
			b.activeObject = Kit.Obj("Open", level);
			b.inactiveObject = Kit.Sprite("Locked", level, "level_locked").gameObject;
			// The number and stars sprites are children of the Open object, so deactivating it
			// hides them too.
			b.labelSprite = Kit.Sprite("Number", b.activeObject);
			b.prefix = "num_";
			b.stars = Kit.Sprite("Stars", b.activeObject);
			b.prefixStars = "stars_";
		});
		Kit.Add<DynamicTable>(select.levels.gameObject, t =>
		{
			t.number = 12;
			t.element = level;
			t.refreshOnAwake = true;
		});
		// The tween sits on the levels table and calls tween1Complete on select when it ends.
		select.tween1 = Kit.Tween<UITweener>(select.levels.gameObject, 0.3f, select, "tween1Complete");
		Kit.Navigate("BackButton", root, "Titlescreen");
	}

	/// <summary>Garage: five cars (only Car1 shown) with their skin materials, the buy and arrow
	/// buttons, and the ShowBuy / ShowError tweens.</summary>
	static partial void Garage()
	{
		GameObject root = Kit.UIRoot();
		GameObject[] cars = new GameObject[5];
		for (int i = 0; i < cars.Length; i++)
		{
			GameObject car = cars[i] = Kit.Obj("Car" + (i + 1), null, i == 0);
			// Every car gets its own new materials, so no two cars share a skin material. The body
			// starts on the first one, car_red.
			Material[] materials = { new Material("car_red"), new Material("car_blue"), new Material("car_gold") };
			Renderer body = Kit.Make<Renderer>("Body", car, r => r.material = materials[0]);
			Kit.Add<CarSkinMaterial>(car, m =>
			{
				m.objects = Kit.Array(new CarSkinMaterial.GameObjectMaterial { gameObject = body.gameObject, materials = materials });
				// The spot light starts inactive.
				m.spotLight = Kit.Obj("SpotLight", car, false);
			});
		}
		UISprite buy = Kit.Sprite("BuyButton", root, "buy");
		Kit.Tween<TweenAlpha>(buy.gameObject, 0.3f);
		UILabel error = Kit.Label("ErrorLabel", root, "Buy this car first");
		// The error label starts invisible until ShowError's alpha tween raises it.
		error.alpha = 0f;
		Kit.Tween<TweenAlpha>(error.gameObject, 0.3f);
		Kit.Tweens(root, Kit.Group("ShowBuy", buy.gameObject), Kit.Group("ShowError", error.gameObject));
		// The Garage is made last, after the cars, the buy button and the tween groups exist. Its
		// arrow buttons are made in its callback under root.
		Kit.Make<Garage>("Garage", root, g =>
		{
			g.cars = cars;
			g.buyButton = buy.gameObject;
			g.leftButton = Kit.Sprite("LeftButton", root, "arrow_left").gameObject;
			g.rightButton = Kit.Sprite("RightButton", root, "arrow_right").gameObject;
		});
	}
}
