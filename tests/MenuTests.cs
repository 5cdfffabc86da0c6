using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static void ToLevelSelect()
	{
		Boot();
		Send("PlayButton", "OnClick");
		Host.Run(2f);
	}

	static StateButton Level(int i) { return Find("element0" + i).GetComponent<StateButton>(); }

	static GameObject Pack(int i, int skin) { return Find("PackButton" + i).GetComponent<PackButton>().skins[skin]; }

	/// <summary>Level select shows the saved locks and stars; a locked level is refused, an open one and next (the last open level) go to Garage.</summary>
	[Fact]
	public void LevelSelectShowsProgressAndGoesToTheGarage()
	{
		List<int> stars = DataManager.Instance.persistentObject.activeLevels[0];
		stars[0] = 3;
		stars[1] = 1;
		ToLevelSelect();
		Assert.True(Pack(1, 2).activeSelf);
		Assert.True(Pack(2, 0).activeSelf);
		Assert.Equal("stars_3", Level(0).stars.spriteName);
		Assert.True(Level(2).activeObject.activeSelf);
		Assert.False(Level(2).stars.enabled);
		Assert.True(Level(3).inactiveObject.activeSelf);
		Send("LevelSelect", "clickLevel", Find("element03"));
		Host.Run(2f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Send("LevelSelect", "clickLevel", Find("element01"));
		Host.Run(2f);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(1, DataManager.Instance.currentLevel);
		Host.LoadScene("LevelSelect");
		Host.Frame();
		Send("LevelSelect", "clickNext");
		Host.Run(2f);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(2, DataManager.Instance.currentLevel);
	}

	/// <summary>A locked pack is refused; an open one is selected at once and its levels swap in mid-tween; clicks wait for the swap to end.</summary>
	[Fact]
	public void PackSwapRefusesLockedPacksAndWaitsForTheTween()
	{
		List<List<int>> levels = DataManager.Instance.persistentObject.activeLevels;
		levels[0][11] = 1;
		levels[1][0] = 2;
		ToLevelSelect();
		Send("LevelSelect", "clickPack", Find("PackButton3"));
		Host.Run(1f);
		Assert.Equal(0, DataManager.Instance.currentPack);
		Assert.True(Pack(3, 0).activeSelf);
		Send("LevelSelect", "clickPack", Find("PackButton2"));
		Assert.Equal(1, DataManager.Instance.currentPack);
		Assert.True(Pack(2, 2).activeSelf);
		Assert.True(Pack(1, 1).activeSelf);
		Assert.False(Level(0).stars.enabled);
		Host.Run(0.4f);
		Assert.Equal("stars_2", Level(0).stars.spriteName);
		Send("LevelSelect", "clickPack", Find("PackButton1"));
		Assert.Equal(1, DataManager.Instance.currentPack);
		Host.Run(0.3f);
		Send("LevelSelect", "clickPack", Find("PackButton1"));
		Assert.Equal(0, DataManager.Instance.currentPack);
	}

	/// <summary>Garage: arrows hide at the ends, a locked car shows the error and cannot go on, buying fails (unpaid), restore grants a car bought before, next goes to the level's map.</summary>
	[Fact]
	public void GarageBrowsesBuysRestoresAndGoesToTheMap()
	{
		Boot();
		DataManager.Instance.currentLevel = 11;
		Host.LoadScene("Garage");
		Host.Frame();
		Assert.False(Find("LeftButton").activeSelf);
		Send("Garage", "clickRight");
		Assert.True(Find("LeftButton").activeSelf);
		Assert.False(Find("Car1").activeSelf);
		Send("Garage", "clickNext");
		Host.Run(0.4f);
		Assert.Equal(1f, Find("ErrorLabel").GetComponent<UILabel>().alpha);
		Assert.Equal(1f, Find("BuyButton").GetComponent<UISprite>().alpha);
		Send("Garage", "clickBuy");
		Send("PurchaseFailed(Clone)", "clickCancel");
		Assert.Equal(new List<bool> { true }, DataManager.Instance.persistentObject.boughtCars);
		for (int i = 0; i < 3; i++) Send("Garage", "clickRight");
		Assert.True(Find("Car5").activeSelf);
		Assert.False(Find("RightButton").activeSelf);
		Unibiller.testPurchasesSucceed = true;
		Unibiller.initiatePurchase("com.calnenia.skill3dparkingradioactiverumble.car2", "");
		Send("Garage", "restoreTransactions");
		Assert.True(DataManager.Instance.persistentObject.boughtCars[1]);
		for (int i = 0; i < 3; i++) Send("Garage", "clickLeft");
		Send("Garage", "clickNext");
		Host.Run(2f);
		Assert.True(Printed("Go to map 1 level 2"));
		Assert.Equal("Map_2_1", Application.loadedLevelName);
		Assert.Equal(1, DataManager.Instance.currentCar);
	}
}
