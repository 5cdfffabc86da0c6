// Stand-in for the UI kit (NGUI names): widgets hold their values, tweeners run a 0..1 factor and call back.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

[System.Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate() { }

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute()
	{
		Host.Call(target, methodName);
	}

	// By index, so a callback may add to the list while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		for (int i = 0; i < list.Count; i++)
			list[i].Execute();
	}
}

public static class RealTime
{
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

[System.Serializable]
public class UISpriteData
{
	public string name;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
	public bool invert;
	public float fillAmount = 1f;

	/// <summary>
	/// Empty in this stub, while NGUI resizes the sprite to its pixel size.
	/// </summary>
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UISpriteAnimation : MonoBehaviour
{
	public bool loop = true;
}

public class UIToggle : MonoBehaviour
{
	/// <summary>
	/// A plain field in this stub, while NGUI's value setter runs onChange.
	/// </summary>
	public bool value;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	// The click message; setting value from code runs no callbacks.
	void OnClick()
	{
		value = !value;
		EventDelegate.Execute(onChange);
	}
}

public class UITable : MonoBehaviour
{
	const float cellSize = 100f;

	public List<Transform> children
	{
		get
		{
			List<Transform> list = new List<Transform>();
			for (int i = 0; i < transform.childCount; i++)
				list.Add(transform.GetChild(i));
			return list;
		}
	}

	// Active children in a column going down from the table.
	public void Reposition()
	{
		// Uses one column with 100 units a row, unlike NGUI, which sizes rows from the children
		// and supports columns and padding.
		int row = 0;
		foreach (Transform child in children)
		{
			if (!child.gameObject.activeSelf) continue;
			child.position = transform.position + new Vector3(0f, -row * cellSize, 0f);
			row++;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	// A positive delta scrolls up: the content moves down.
	public void Scroll(float delta)
	{
		// Moves the content at once, while NGUI's Scroll only adds to a scroll amount that is
		// applied over later frames.
		transform.position = transform.position - new Vector3(0f, delta, 0f);
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();

	public delegate void OnScreenResize();
	public static OnScreenResize onScreenResize;
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		// Keeps the prefab's transform values, while NGUI also resets the local position, rotation
		// and scale.
		go.transform.parent = parent.transform;
		go.layer = parent.layer;
		return go;
	}

	public static Camera FindCameraForLayer(int layer)
	{
		foreach (GameObject go in Host.Objects)
		{
			Camera cam = go.GetComponent<Camera>();
			// Matches the camera's own layer, while NGUI checks the camera's culling mask.
			if (cam != null && cam.enabled && go.activeInHierarchy && go.layer == layer)
				return cam;
		}
		return null;
	}
}

public class UITweener : MonoBehaviour
{
	public int tweenGroup;
	public float duration = 1f;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	AnimationOrTween.Direction mDirection = AnimationOrTween.Direction.Forward;

	public AnimationOrTween.Direction direction { get { return mDirection; } }

	bool reverse { get { return mDirection == AnimationOrTween.Direction.Reverse; } }

	void Update()
	{
		float step = RealTime.deltaTime / duration;
		tweenFactor = Mathf.Clamp01(tweenFactor + (reverse ? -step : step));
		// Near the end counts as the end, so summed frame times finish on time.
		bool done = reverse ? tweenFactor < 0.0001f : tweenFactor > 0.9999f;
		if (done) tweenFactor = reverse ? 0f : 1f;
		OnUpdate(tweenFactor);
		if (done)
		{
			// Disabled first, so a callback may play it again.
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected virtual void OnUpdate(float factor) { }

	public void Play(bool forward)
	{
		mDirection = forward ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	public void ResetToBeginning()
	{
		tweenFactor = reverse ? 1f : 0f;
		OnUpdate(tweenFactor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 0f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, factor);
	}
}
