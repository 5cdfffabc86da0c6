// Stand-in for the engine's player loop: the host's controls (frames, scene building and loading,
// message calls, Instantiate's copy, input, reset) that the example player and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool deferring;
		static string pendingScene;
		static AsyncOperation pendingLoad;
		internal static int frameCount;

		/// <summary>Builds the named scene's objects; called by scene loads.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Scene names in build order; a scene's index is its place here.</summary>
		public static string[] Scenes = new string[0];
		public static List<string> Printed = new List<string>();
		public static List<Exception> Errors = new List<Exception>();
		public static bool Echo = true;
		public static bool QuitRequested;

		public static IEnumerable<GameObject> Objects { get { return objects.FindAll(go => !go.destroyed && !go.isPrefab); } }

		public static void Print(string line)
		{
			Printed.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		public static void Later(Action action) { After(0f, action); }
		internal static void After(float seconds, Action action) { timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

		public static void SetKey(KeyCode key, bool down) { Input.Set(key, down); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		public static bool Call(Component target, string method, object arg = null)
		{
			string key = target.GetType().FullName + ":" + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (mi.Name == method && mi.GetParameters().Length <= 1) { m = mi; break; }
				methods[key] = m;
			}
			if (m == null) return false;
			try { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null); }
			catch (Exception e) { Fail(e); }
			return true;
		}

		static void Fail(Exception e)
		{
			Errors.Add(e);
			Print(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}

		public static void Build(Action build)
		{
			bool was = deferring;
			deferring = true;
			try { build(); }
			finally { deferring = was; }
			if (!was)
				foreach (GameObject go in objects.ToArray())
					foreach (Component c in go.components.ToArray())
						if (!c.awoken && !go.destroyed && go.activeInHierarchy) Wake(c);
		}

		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			return go;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep && !go.isPrefab && (go.hideFlags & HideFlags.DontSave) != HideFlags.DontSave) Kill(go);
			Print("[scene " + name + "]");
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(Scenes, name);
			GameObject[] kept = objects.ToArray();
			Build(() => SceneBuilder(name));
			foreach (GameObject go in kept)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour) Call(c, "OnLevelWasLoaded", Application.loadedLevel);
		}

		internal static AsyncOperation QueueLoad(string name)
		{
			pendingScene = name;
			return pendingLoad = new AsyncOperation();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.001f && !QuitRequested; t += FrameTime) Frame();
		}

		/// <summary>
		/// Each frame advances time by a fixed 0.02 seconds scaled by timeScale, and FixedUpdate
		/// runs exactly once per frame, whereas the engine may run it several times in a frame or
		/// not at all.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (pendingLoad != null)
			{
				AsyncOperation load = pendingLoad;
				pendingLoad = null;
				LoadScene(pendingScene);
				load.isDone = true;
			}
			Pass("Start");
			Pass("FixedUpdate");
			Pass("Update");
			foreach (Coroutine c in routines.ToArray()) Step(c);
			foreach (KeyValuePair<float, Action> timer in timers.ToArray())
				if (timer.Key <= Time.time + 0.0001f)
				{
					timers.Remove(timer);
					try { timer.Value(); }
					catch (Exception e) { Fail(e); }
				}
			Object[] dead = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in dead) Kill(o);
			Input.EndFrame();
		}

		static void Pass(string message)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed || !b.awoken || !b.enabled || !go.activeInHierarchy) continue;
					if (message == "Start") { if (b.started) continue; b.started = true; }
					else if (!b.started) continue;
					Call(b, message);
				}
		}

		internal static void Step(Coroutine c)
		{
			if (c.done || c.steppedFrame == frameCount) return;
			bool alive = c.owner != null && c.owner.gameObject.activeInHierarchy, more = false;
			if (alive && c.waiting != null && !c.waiting()) return;
			c.steppedFrame = frameCount;
			try { more = alive && c.routine.MoveNext(); }
			catch (Exception e) { Fail(e); }
			if (!more)
			{
				c.done = true;
				routines.Remove(c);
				return;
			}
			object y = c.routine.Current;
			float due = Time.time + (y is WaitForSeconds ? ((WaitForSeconds)y).seconds : 0f) - 0.0001f;
			AsyncOperation op = y as AsyncOperation;
			Coroutine inner = y as Coroutine;
			c.waiting = y is WaitForSeconds ? () => Time.time >= due : op != null ? () => op.isDone : inner != null ? () => inner.done : (Func<bool>)null;
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void Activation(GameObject go, bool active)
		{
			if (deferring) return;
			foreach (Component c in go.components.ToArray())
			{
				if (go.destroyed) return;
				if (active) Wake(c);
				else if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable");
			}
			foreach (Transform t in go.transform)
				if (t.gameObject.activeSelf) Activation(t.gameObject, active);
		}

		internal static void Kill(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				bool active = go.activeInHierarchy;
				foreach (Transform child in go.transform) Kill(child.gameObject);
				foreach (Component c in go.components.ToArray()) KillComponent(c, active);
				go.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
			}
			else if (component != null)
			{
				KillComponent(component, component.gameObject.activeInHierarchy);
				component.gameObject.components.Remove(component);
			}
			else obj.destroyed = true;
		}

		static void KillComponent(Component c, bool active)
		{
			if (c.destroyed) return;
			if (c.awoken && active && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable");
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
		}

		internal static Object Copy(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Clone(source, map);
			root.name = source.name + "(Clone)";
			root.activeSelfValue = source.isPrefab || source.activeSelf;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			if (root.activeInHierarchy) Activation(root, true);
			return map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { layer = source.layer, tag = source.tag, activeSelfValue = source.activeSelfValue };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform) Clone(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		static void CopyFields(object source, object copy, Dictionary<Object, Object> map)
		{
			if (source is Behaviour) ((Behaviour)copy).enabledValue = ((Behaviour)source).enabledValue;
			if (source is Transform) ((Transform)copy).eulerAngles = ((Transform)source).eulerAngles;
			for (Type t = source.GetType(); t != typeof(object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if ((f.IsPublic && !f.IsNotSerialized || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(copy, CopyValue(f.GetValue(source), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			if (value == null || value is string || value.GetType().IsValueType) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (!value.GetType().IsSerializable) return value;
			object result = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, result, map);
			return result;
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Kill(go);
			objects.Clear();
			destroyQueue.Clear();
			routines.Clear();
			timers.Clear();
			Printed.Clear();
			Errors.Clear();
			pendingLoad = null;
			QuitRequested = false;
			frameCount = 0;
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.axes.Clear();
			Input.held.Clear();
			Input.EndFrame();
			PlayerPrefs.Forget();
			Application.loadedLevelName = string.Empty;
			Unibiller.Reset();
			GoogleMobileAd.Reset();
			GoogleUniversalAnalytics.Reset();
		}
	}
}
