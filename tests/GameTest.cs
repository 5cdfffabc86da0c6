using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, an empty save folder and the game's first state; the
/// engine's state is static, so tests run one at a time.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Echo = false;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "parking-tests", Guid.NewGuid().ToString("N"));
		Restart();
	}

	/// <summary>What a restart of the program clears: the engine, and the game's static state.</summary>
	protected static void Restart()
	{
		Host.Reset();
		AndroidPopUp.current = null;
		UICamera.currentTouch = new UICamera.MouseOrTouch();
		AnalyticsManager.gua = null;
		typeof(LevelUIManager).GetField("showCameraTutorial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		typeof(ParkingManager).GetField("isTutorialDone", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		DataManager data = DataManager.Instance;
		data.currentPack = data.currentLevel = data.currentCar = 0;
		typeof(DataManager).GetField("_persistentObject", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, null);
	}

	/// <summary>Starts the game as the example player does and runs until the title screen is up.</summary>
	protected static void Boot(GameManager.GameType type = GameManager.GameType.mobile)
	{
		Scenes.Start(type);
		Host.Run(4f);
	}

	/// <summary>Boots, then loads the map of the given pack and level and plays it from the start flag.</summary>
	protected static ParkingManager Play(int pack = 0, int level = 0, GameManager.GameType type = GameManager.GameType.mobile)
	{
		Boot(type);
		DataManager.Instance.currentPack = pack;
		DataManager.Instance.currentLevel = level;
		Host.LoadScene("Map_" + (DataManager.Instance.currentMap + 1) + "_1");
		Host.Frame();
		Send("LevelUIManager", "skipIntro");
		Host.Run(1.5f);
		return ParkingManager.Instance;
	}

	/// <summary>The live object of that name, the active one first.</summary>
	protected static GameObject Find(string name)
	{
		return Host.Objects.OrderBy(o => !o.activeInHierarchy).First(o => o.name == name);
	}

	protected static void Send(string name, string message, object arg = null)
	{
		Find(name).SendMessage(message, arg);
	}

	protected static bool Printed(string text)
	{
		return Host.Printed.Any(line => line.Contains(text));
	}

	public void Dispose()
	{
		Exception[] errors = Host.Errors.ToArray();
		Host.Reset();
		Assert.Empty(errors);
	}
}
