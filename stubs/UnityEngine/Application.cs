// Stand-in for the engine's runtime services (Application, PlayerPrefs, Time, Input, Screen,
// SystemInfo, Handheld, Debug, AsyncOperation, WaitForSeconds) on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "parking");
		public static string loadedLevelName = string.Empty;
		public static int loadedLevel;
		public static bool isPlaying = true;
		public static bool isWebPlayer;
		/// <summary>
		/// Takes the English name of the UI culture's parent, so a UI culture of en-US gives
		/// English; a name missing from the enum gives Unknown.
		/// </summary>
		public static SystemLanguage systemLanguage = Enum.TryParse(CultureInfo.CurrentUICulture.Parent.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			// Writable here, unlike the engine's read-only property; the getter creates whatever
			// folder is set.
			set { dataPath = value; }
		}
		/// <summary>
		/// The load happens at the start of the next Host.Frame, which then sets isDone.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string levelName) { return Host.QueueLoad(levelName); }
		public static void OpenURL(string url) { Host.Print("OpenURL " + url); }
		public static void Quit()
		{
			Host.Print("Application.Quit");
			Host.QuitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static Store store;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Store S
		{
			get
			{
				if (store == null) store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}

		internal static void Forget() { store = null; }
		public static bool HasKey(string key) { return S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key); }
		public static void DeleteKey(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }
		public static void SetInt(string key, int value) { DeleteKey(key); S.ints[key] = value; }
		public static void SetFloat(string key, float value) { DeleteKey(key); S.floats[key] = value; }
		public static void SetString(string key, string value) { DeleteKey(key); S.strings[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { int v; return S.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { float v; return S.floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string v; return S.strings.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Only Save writes the JSON file; the engine also writes prefs when the application quits,
		/// but this stub does not.
		/// </summary>
		public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(S)); }
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time;
		public static float timeScale = 1f;
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		internal static void Set(KeyCode key, bool down)
		{
			if (down && held.Add(key)) pressed.Add(key);
			if (!down) held.Remove(key);
		}
		internal static void EndFrame() { pressed.Clear(); }
		/// <summary>
		/// Returns the value last given through Host.SetAxis, with none of the engine's smoothing
		/// or sensitivity.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 96f;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceModel { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		// No graphics device here: plain values.
		public const int graphicsMemorySize = 0, graphicsDeviceID = 0, graphicsDeviceVendorID = 0, graphicsShaderLevel = 0;
		public const int graphicsPixelFillrate = 0, maxTextureSize = 4096, supportedRenderTargetCount = 1;
		public const string graphicsDeviceName = "none", graphicsDeviceVendor = "none", graphicsDeviceVersion = "none";
		public const NPOTSupport npotSupport = NPOTSupport.Full;
		public const bool supports3DTextures = false, supportsComputeShaders = false, supportsInstancing = false, supportsShadows = false;
		public const bool supportsRenderTextures = false, supportsAccelerometer = false, supportsGyroscope = false;
		public const bool supportsLocationService = false, supportsVibration = false, supportsImageEffects = false;
	}

	public static class Handheld
	{
		public static bool use32BitDisplayBuffer = true;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message + ""); }
		public static void LogError(object message) { Host.Print("Error: " + message); }
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
