using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, an empty save folder and DataManager's first state; the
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

	/// <summary>What a restart of the program clears: the engine, and the game's kept state.</summary>
	protected static void Restart()
	{
		Host.Reset();
		DataManager data = DataManager.Instance;
		data.currentPack = data.currentLevel = data.currentCar = 0;
		typeof(DataManager).GetField("_persistentObject", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, null);
	}

	public void Dispose()
	{
		Exception[] errors = Host.Errors.ToArray();
		Host.Reset();
		Assert.Empty(errors);
	}
}
