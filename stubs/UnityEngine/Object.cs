// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, ScriptableObject, Transform): only what the game scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public HideFlags hideFlags;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Host.Copy(original); }
		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { Host.Kill(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, keep, isPrefab;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			// Copies the GameObject's name once, so renaming the GameObject later leaves its
			// components' names unchanged, unlike the engine, where a component's name is always
			// its GameObject's.
			c.name = name;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			// Inside Host.Build, Awake and OnEnable wait until the build ends, whereas the engine
			// calls Awake as soon as the component is added to an active object.
			if (activeInHierarchy && !Host.deferring) Host.Wake(c);
			return c;
		}
		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Host.Activation(this, !was);
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool found = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) found |= Host.Call(c, methodName, value);
			if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (value == enabledValue) return;
				enabledValue = value;
				if (awoken && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Func<bool> waiting;
		internal int steppedFrame = -1;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Host.routines.Add(c);
			Host.Step(c);
			return c;
		}
		public void Invoke(string methodName, float time)
		{
			Host.After(time, () => { if (this != null) Host.Call(this, methodName); });
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Builds the object with its constructor only; the engine also calls Awake and OnEnable on
		/// a new ScriptableObject.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return Activator.CreateInstance<T>(); }
	}

	public class Transform : Component, IEnumerable<Transform>
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentValue;
		private Vector3 euler;
		/// <summary>
		/// A plain field: moving a parent does not move its children, unlike the engine's world
		/// position.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;

		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); }
		}
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator<Transform> GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float flat = Mathf.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
		}
	}
}
