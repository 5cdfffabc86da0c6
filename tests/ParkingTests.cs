using UnityEngine;
using Xunit;

public class ParkingTests : GameTest
{
	static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}

	static int SavedStars(int pack, int level)
	{
		Restart();
		return DataManager.Instance.persistentObject.activeLevels[pack][level];
	}

	/// <summary>A crash costs a life; full throttle through the spot does not park, braking in it wins,
	/// showing and saving two stars; crashes after the win change nothing.</summary>
	[Fact]
	public void CrashThenParkWinsWithTwoStars()
	{
		ParkingManager parking = Play();
		Assert.Equal(ParkingManager.ParkingState.Game, parking.currentState);
		Assert.True(Shown("HUD"));
		Send("PlayerCar", "OnCollisionEnter");
		Assert.True(Shown("HitCar"));
		Assert.False(Shown("Life1"));
		Host.SetAxis("Vertical", 1f);
		Host.Run(3.5f);
		Assert.InRange(parking.playerCar.transform.position.z, 18.2f, 21.8f);
		Assert.Equal(ParkingManager.ParkingState.Game, parking.currentState);
		Host.SetAxis("Vertical", 0f);
		Host.SetKey(KeyCode.Space, true);
		Host.Run(4f);
		Assert.Equal(ParkingManager.ParkingState.Win, parking.currentState);
		Assert.False(Shown("HitCar"));
		Assert.True(Shown("CompletePanel"));
		Assert.Equal(Vector3.one, Find("Star2").transform.localScale);
		Assert.Equal(Vector3.zero, Find("Star3").transform.localScale);
		Send("PlayerCar", "OnCollisionEnter");
		Send("PlayerCar", "OnCollisionEnter");
		Host.Run(1f);
		Assert.Equal((ParkingManager.ParkingState.Win, 2), (parking.currentState, parking.health));
		Assert.False(Shown("FailPanel"));
		Assert.Equal(2, SavedStars(0, 0));
	}

	/// <summary>Pause and resume, then next level shows an interstitial and goes to level select.</summary>
	[Fact]
	public void PauseResumeAndNextLevel()
	{
		ParkingManager parking = Play();
		Send("LevelUIManager", "pauseClick");
		Assert.Equal(ParkingManager.ParkingState.Pause, parking.currentState);
		Assert.True(Shown("PausePanel"));
		Send("PausePanel", "clickResume");
		Host.Run(0.5f);
		Assert.Equal(ParkingManager.ParkingState.Game, parking.currentState);
		Assert.False(Shown("PausePanel"));
		Host.Printed.Clear();
		Send("LevelUIManager", "nextClick");
		Assert.Equal(1, DataManager.Instance.currentLevel);
		Assert.True(Printed("Ad: interstitial shown"));
		Host.Run(3f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	/// <summary>Bought remove-ads, then skip-level: the level counts one star and the next is chosen,
	/// without an interstitial.</summary>
	[Fact]
	public void BoughtSkipLevelMovesOnWithoutAdsOnceRemoved()
	{
		Play();
		Unibiller.testPurchasesSucceed = true;
		Host.Printed.Clear();
		Send("LevelUIManager", "skipAdsClick");
		Send("LevelUIManager", "skipLevelClick");
		Assert.Equal(1, DataManager.Instance.currentLevel);
		Assert.False(Printed("Ad: interstitial"));
		Host.Run(3f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal(1, SavedStars(0, 0));
	}

	/// <summary>Spots count in order and only within 1.8 units, 12 degrees (wrapping) and 5 units/s.</summary>
	[Fact]
	public void SpotsCountInOrderWithinTheLimits()
	{
		ParkingManager parking = Play(0, 8);
		Transform car = parking.playerCar.transform;
		CarController engine = parking.playerCar.GetComponent<CarController>();
		void At(float z, float heading, float speed = 0f, ParkingManager.ParkingState state = ParkingManager.ParkingState.Game)
		{
			car.position = new Vector3(480f, 0f, z);
			car.eulerAngles = new Vector3(0f, heading, 0f);
			engine.speed = speed;
			Host.Frame();
			Assert.Equal(state, parking.currentState);
		}
		At(24f, 0f);
		At(24f, 0f);
		At(12f, 0f);
		At(22.1f, 0f);
		At(24f, 347f);
		At(23.9f, 0f, 8f);
		At(22.3f, 355f, 0f, ParkingManager.ParkingState.Win);
	}

	/// <summary>Three crashes hide the lives and lose with the fail panel; later crashes change nothing.</summary>
	[Fact]
	public void ThreeCrashesLoseAndLaterOnesAreIgnored()
	{
		ParkingManager parking = Play();
		for (int i = 0; i < 4; i++) Send("PlayerCar", "OnCollisionEnter");
		Assert.Equal(0, parking.health);
		Assert.Equal(ParkingManager.ParkingState.Lose, parking.currentState);
		Assert.False(Shown("Life1") || Shown("Life2") || Shown("Life3"));
		float time = parking.levelTime;
		Host.Run(1f);
		Assert.True(Shown("FailPanel"));
		Assert.Equal(time, parking.levelTime);
	}

	/// <summary>Winning the last level of the last pack (map 4, level 9), at half throttle through
	/// both spots, shows the end panel.</summary>
	[Fact]
	public void LastLevelShowsTheEndPanel()
	{
		ParkingManager parking = Play(2, 11);
		Assert.Equal(new Vector3(480f, 0f, 0f), parking.playerCar.transform.position);
		Host.SetAxis("Vertical", 0.5f);
		Host.Run(9f);
		Assert.True(Shown("EndPanel"));
		Assert.False(Shown("CompletePanel"));
		Assert.Equal(3, SavedStars(2, 11));
	}

	/// <summary>Restart skips the intro once: the flag is cleared, so the next load plays it.</summary>
	[Fact]
	public void RestartSkipsTheIntroOnce()
	{
		Play();
		Send("LevelUIManager", "restartClick");
		Host.Run(1f);
		Assert.False(Shown("CinematicIntro"));
		Host.Run(2f);
		Assert.Equal(ParkingManager.ParkingState.Game, ParkingManager.Instance.currentState);
		Assert.False(DataManager.Instance.persistentObject.skipIntro);
		Host.LoadScene("Map_1_1");
		Host.Frame();
		Assert.True(Shown("CinematicIntro"));
	}

	/// <summary>On the web the tutorial holds the start until closed, and shows only once.</summary>
	[Fact]
	public void WebTutorialShowsOnlyOnce()
	{
		ParkingManager parking = Play(type: GameManager.GameType.web);
		Assert.True(Shown("TutorialPanel"));
		Assert.Equal(ParkingManager.ParkingState.Init, parking.currentState);
		Send("TutorialPanel", "clickExit");
		Host.Run(1.5f);
		Assert.Equal(ParkingManager.ParkingState.Game, parking.currentState);
		Send("LevelUIManager", "restartClick");
		Host.Run(3f);
		Assert.False(Shown("TutorialPanel"));
		Assert.Equal(ParkingManager.ParkingState.Game, ParkingManager.Instance.currentState);
	}

	/// <summary>The timer reads minutes, seconds, hundredths and stands still while paused.</summary>
	[Fact]
	public void TimerShowsMinutesSecondsHundredths()
	{
		ParkingManager parking = Play();
		Send("LevelUIManager", "pauseClick");
		parking.levelTime = 75.25f;
		Host.Frame();
		Assert.Equal(75.25f, parking.levelTime);
		Assert.Equal("01 15 25", string.Join(" ", System.Array.ConvertAll(LevelUIManager.Instance.timeLabel, l => l.text)));
	}

	/// <summary>Settings open and close inside pause with input blocked during each tween; resume
	/// with settings open hides them, then the pause panel, then play goes on.</summary>
	[Fact]
	public void SettingsInsidePause()
	{
		ParkingManager parking = Play();
		UICamera ui = Find("UICamera").GetComponent<UICamera>();
		Send("LevelUIManager", "pauseClick");
		for (int open = 0; open < 3; open++)
		{
			Send("PausePanel", "clickSettings");
			Assert.False(ui.enabled);
			Host.Run(0.5f);
			Assert.True(ui.enabled);
			Assert.Equal(open != 1, Shown("SoundPanel"));
		}
		Send("PausePanel", "clickResume");
		Host.Run(0.4f);
		Assert.False(Shown("SoundPanel"));
		Assert.Equal(ParkingManager.ParkingState.Pause, parking.currentState);
		Host.Run(0.4f);
		Assert.Equal(ParkingManager.ParkingState.Game, parking.currentState);
		Assert.False(Shown("PausePanel"));
		Assert.True(ui.enabled);
	}
}
