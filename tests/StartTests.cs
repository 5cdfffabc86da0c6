using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	/// <summary>The preloader's end goes through a transition to the title screen; the first start saves progress; a manager read before it wakes stays.</summary>
	[Fact]
	public void StartGoesThroughATransitionToTheTitlescreen()
	{
		Scenes.Start(GameManager.GameType.mobile);
		Host.Run(2.2f);
		Assert.Equal("Preloader", Application.loadedLevelName);
		Assert.Contains(Host.Objects, o => o.name == "Transition(Clone)");
		Host.Run(2f);
		Assert.Equal("Titlescreen", Application.loadedLevelName);
		Assert.DoesNotContain(Host.Objects, o => o.name == "Transition(Clone)");
		Restart();
		Assert.True(PlayerPrefs.HasKey("persistantDataTag"));

		GameManager early = null;
		Host.Build(() => { Kit.Make<GameManager>("GameManager"); early = GameManager.Instance; });
		Assert.True(early != null);
	}

	/// <summary>Buttons change scenes through transitions; the seventh navigation asks for a rating.</summary>
	[Fact]
	public void NavigateToSceneChangesSceneAndCountsForTheRatePrompt()
	{
		Boot();
		foreach (string button in new[] { "PlayButton", "BackButton", "SettingsButton", "BackButton", "CreditsButton", "BackButton" })
		{
			Assert.False(Printed("Popup: Like this game?"));
			Send(button, "OnClick");
			Host.Run(2f);
		}
		Assert.Equal("Titlescreen", Application.loadedLevelName);
		Assert.Equal(4, Host.Printed.FindAll(l => l == "[scene Titlescreen]").Count);
		Assert.True(Printed("Popup: Like this game?"));
	}

	/// <summary>Other navigations are ignored until the transition ends (not just until the load); a disabled button does not navigate.</summary>
	[Fact]
	public void NavigationIsLockedUntilTheTransitionEnds()
	{
		Boot();
		Send("PlayButton", "OnClick");
		Send("SettingsButton", "OnClick");
		Host.Run(0.7f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Send("BackButton", "OnClick");
		Host.Run(2f);
		NavigateToScene back = Find("BackButton").GetComponent<NavigateToScene>();
		back.enabled = false;
		Send("BackButton", "OnClick");
		Host.Run(2f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.False(Printed("[scene Settings]"));
		back.enabled = true;
		Send("BackButton", "OnClick");
		Host.Run(2f);
		Assert.Equal("Titlescreen", Application.loadedLevelName);
	}

	/// <summary>A restart's skipped intro starts play when the transition ends, and that callback does not run again.</summary>
	[Fact]
	public void TheEndCallbackRunsOnceWhenTheTransitionEnds()
	{
		Play();
		PersistentObjectData data = DataManager.Instance.persistentObject;
		Send("LevelUIManager", "restartClick");
		Host.Run(0.7f);
		Assert.Equal(ParkingManager.ParkingState.Init, ParkingManager.Instance.currentState);
		Assert.True(data.skipIntro);
		Host.Run(2f);
		Assert.Equal(ParkingManager.ParkingState.Game, ParkingManager.Instance.currentState);
		Assert.False(data.skipIntro);
		data.skipIntro = true;
		Send("LevelUIManager", "garageClick");
		Host.Run(2f);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.True(data.skipIntro);
	}
}
