using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataManagerTests : GameTest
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
}
