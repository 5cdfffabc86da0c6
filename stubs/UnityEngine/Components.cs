// Stand-in for the engine's built-in components and assets (Camera, Renderer, Material, Texture,
// Rigidbody, LensFlare, Animator, Collision), its attributes and enums. Nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }
		/// <summary>
		/// Returns the world position unchanged, with no projection onto the screen.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// Ignores its bounds, whereas the engine's attribute keeps min and max.
	/// </summary>
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public enum KeyCode { None, Space, Escape }
	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Portuguese, Russian, Spanish, Unknown }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }
	public enum NPOTSupport { None, Restricted, Full }
}
