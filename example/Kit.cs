// Scene building blocks: what the engine's inspector would set up, as plain calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Kit
{
	public const int UILayer = 8;

	/// <summary>A new object, under parent when one is given (UI objects take its layer).</summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (init != null) init(c);
		return c;
	}

	/// <summary>A new object holding one component.</summary>
	public static T Make<T>(string name, GameObject parent = null, Action<T> init = null) where T : Component
	{
		return Add(Obj(name, parent), init);
	}

	public static GameObject Prefab(string name)
	{
		return Host.Prefab(new GameObject(name));
	}

	public static UILabel Label(string name, GameObject parent, string text = "")
	{
		return Make<UILabel>(name, parent, l => l.text = text);
	}

	public static UISprite Sprite(string name, GameObject parent, string sprite = "", UIAtlas atlas = null)
	{
		return Make<UISprite>(name, parent, s => { s.spriteName = sprite; s.atlas = atlas; });
	}

	/// <summary>A blank atlas that only names its sprites.</summary>
	public static UIAtlas Atlas(GameObject parent, params string[] sprites)
	{
		return Make<UIAtlas>("Atlas", parent, a => { foreach (string s in sprites) a.spriteList.Add(new UISpriteData { name = s }); });
	}

	/// <summary>A stopped tweener; its end calls method on target, as the inspector's On Finished would.</summary>
	public static T Tween<T>(GameObject go, float duration, MonoBehaviour target = null, string method = null) where T : UITweener
	{
		return Add<T>(go, t =>
		{
			t.duration = duration;
			t.enabled = false;
			if (target != null) t.onFinished.Add(new EventDelegate(target, method));
		});
	}

	/// <summary>A named tween group for a TweenList: each object's tweener plays under that name.</summary>
	public static TweenList.CustomNguiTween Group(string name, params GameObject[] tweens)
	{
		return new TweenList.CustomNguiTween { name = name, tweens = tweens };
	}

	public static TweenList Tweens(GameObject parent, params TweenList.CustomNguiTween[] groups)
	{
		return Make<TweenList>("TweenList", parent, l => l.localTweens = groups);
	}

	/// <summary>An object with one tweener for a group, calling back method on target at its end.</summary>
	public static GameObject Tweened(string name, GameObject parent, float duration, MonoBehaviour target = null, string method = null)
	{
		GameObject go = Obj(name, parent);
		Tween<UITweener>(go, duration, target, method);
		return go;
	}

	/// <summary>The UI root on the UI layer, with its UI camera as first child.</summary>
	public static GameObject UIRoot()
	{
		GameObject root = Obj("UIRoot");
		root.layer = UILayer;
		Add<Camera>(Make<UICamera>("UICamera", root).gameObject);
		return root;
	}

	public static NavigateToScene Navigate(string name, GameObject parent, string scene)
	{
		return Make<NavigateToScene>(name, parent, n => n.sceneName = scene);
	}

	/// <summary>A knob at a screen position whose changes go to method on target.</summary>
	public static UICustomKnob Knob(string name, GameObject parent, Vector3 at, GameObject target, string method)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = at;
		return Add<UICustomKnob>(go, k =>
		{
			k.knobSprite = Sprite("Knob", go, "knob");
			k.circularBar = Sprite("Bar", go, "knob_bar");
			k.knobSprite.transform.position = k.circularBar.transform.position = at;
			k.targetObject = target;
			k.onValueChange = method;
		});
	}

	public static T[] Array<T>(params T[] items) { return items; }

	public static List<EventDelegate> Calls(MonoBehaviour target, string method)
	{
		return new List<EventDelegate> { new EventDelegate(target, method) };
	}
}
