using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void ProgressComesBackFromPlayerPrefsInAFreshDataManager()
	{
		DataManager data = DataManager.Instance;
		data.currentPack = 1;
		data.currentLevel = 4;
		data.levelComplete(3);
		data.buyNewCar(2);

		Restart();
		PersistentObjectData loaded = ScriptableObject.CreateInstance<DataManager>().persistentObject;

		Assert.Equal(3, loaded.activeLevels[1][4]);
		Assert.Equal(PersistentObjectData.maxPacks, loaded.activeLevels.Count);
		Assert.All(loaded.activeLevels, pack => Assert.Equal(PersistentObjectData.levelsPerPack, pack.Count));
		Assert.Equal(new List<bool> { true, false, true }, loaded.boughtCars);
		Assert.Equal(5, loaded.boughtPacks.Count);
	}

	/// <summary>Reset clears the saved level results but keeps the cars; delete leaves a fresh DataManager the defaults.</summary>
	[Fact]
	public void ResetClearsResultsAndDeleteForgetsProgress()
	{
		DataManager.Instance.levelComplete(3);
		DataManager.Instance.buyNewCar(1);
		DataManager.Instance.resetProgress();
		Restart();
		PersistentObjectData loaded = DataManager.Instance.persistentObject;
		Assert.All(loaded.activeLevels, pack => Assert.All(pack, stars => Assert.Equal(0, stars)));
		Assert.Equal(new List<bool> { true, true }, loaded.boughtCars);
		DataManager.Instance.deleteProgress();
		DataManager.Instance.saveProgress();
		Assert.Equal(new List<bool> { true }, ScriptableObject.CreateInstance<DataManager>().persistentObject.boughtCars);
	}

	/// <summary>Maps hold nine levels counted on across packs: pack 1 level 6 is map 2 level 0.</summary>
	[Fact]
	public void CurrentMapCountsNineLevelsAcrossPacks()
	{
		DataManager data = DataManager.Instance;
		foreach (int[] c in new[] { new[] { 0, 8, 0, 8 }, new[] { 0, 9, 1, 0 }, new[] { 1, 6, 2, 0 }, new[] { 2, 11, 3, 8 } })
		{
			data.currentPack = c[0];
			data.currentLevel = c[1];
			Assert.Equal((c[2], c[3]), (data.currentMap, data.currentMapLevel));
		}
	}

	/// <summary>A level opens on its own result or its predecessor's, inside an open pack; a pack opens on the previous pack's last level.</summary>
	[Fact]
	public void LevelsAndPacksOpenOnResults()
	{
		DataManager data = DataManager.Instance;
		List<List<int>> levels = data.persistentObject.activeLevels;
		Assert.True(data.isLevelActive(0, 0));
		Assert.False(data.isLevelActive(0, 1));
		levels[0][0] = levels[0][5] = levels[1][3] = 1;
		Assert.True(data.isLevelActive(0, 1));
		Assert.False(data.isLevelActive(0, 2));
		Assert.True(data.isLevelActive(0, 5));
		Assert.True(data.isLevelActive(0, 6));
		Assert.False(data.isPackActive(1));
		Assert.False(data.isLevelActive(1, 0));
		Assert.False(data.isLevelActive(1, 4));
		levels[0][11] = 1;
		Assert.True(data.isLevelActive(1, 0));
		Assert.True(data.isLevelActive(1, 4));
		Assert.False(data.isPackActive(2));
	}

	/// <summary>Next level goes on within a pack, from a pack's last level to the next pack, and stays on the last level of the last pack.</summary>
	[Fact]
	public void SetNextLevelCrossesPacksAndStopsAtTheEnd()
	{
		DataManager data = DataManager.Instance;
		data.currentLevel = 10;
		foreach ((int, int) next in new[] { (0, 11), (1, 0), (1, 1) })
		{
			data.setNextLevel();
			Assert.Equal(next, (data.currentPack, data.currentLevel));
		}
		data.currentPack = 2;
		data.currentLevel = 11;
		data.setNextLevel();
		Assert.Equal((2, 11), (data.currentPack, data.currentLevel));
	}

	/// <summary>The last open level is the highest open level of the highest open pack.</summary>
	[Fact]
	public void SetLastLevelPicksTheLastOpenLevel()
	{
		DataManager data = DataManager.Instance;
		List<List<int>> levels = data.persistentObject.activeLevels;
		data.currentPack = 1;
		data.currentLevel = 5;
		data.setLastLevel();
		Assert.Equal((0, 0), (data.currentPack, data.currentLevel));
		levels[0][0] = levels[0][1] = 1;
		data.setLastLevel();
		Assert.Equal((0, 2), (data.currentPack, data.currentLevel));
		levels[0][11] = levels[1][4] = 1;
		data.setLastLevel();
		Assert.Equal((1, 5), (data.currentPack, data.currentLevel));
	}

	/// <summary>Buying an owned slot adds no padding; only the first purchase makes the user paid and sends that event.</summary>
	[Fact]
	public void BuyNewCarAndOnPurchaseOnce()
	{
		Boot();
		DataManager data = DataManager.Instance;
		data.buyNewCar(3);
		data.buyNewCar(1);
		Assert.Equal(new List<bool> { true, true, false, true }, data.persistentObject.boughtCars);
		data.onPurchase();
		data.onPurchase();
		Assert.Equal(PersistentObjectData.USER_PAID, data.persistentObject.analyticsUserType);
		Assert.Single(File.ReadAllLines(Path.Combine(Application.persistentDataPath, "GUA-offline-queue.dat")), l => l.Contains("UserPaid"));
	}
}
