/*
 * Drives whole-game flows through the settings screen, audio, analytics, phone dialogs and the
 * rate prompt. Each fact boots or restarts the game and then checks printed log lines, saved data
 * and the offline analytics queue file. Restart is how a fact proves that a value was saved and
 * reloaded rather than only held in memory.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	/// <summary>
	/// Offline queue file the analytics hits are appended to, one hit per line.
	/// </summary>
	static string Cache { get { return Path.Combine(Application.persistentDataPath, "GUA-offline-queue.dat"); } }

	[Fact]
	public void SettingsScreenTurnsMusicResetsRestoresAndOptsOut()
	{
		Boot();
		DataManager.Instance.levelComplete(3);
		// Buys ad removal first, so that resetTransactions below can be shown to leave allowAds
		// off.
		Unibiller.testPurchasesSucceed = true;
		Unibiller.initiatePurchase("com.calnenia.skill3dparkingradioactiverumble.removeads", "");
		Send("SettingsButton", "OnClick");
		Host.Run(3f);
		// The touch moves between press and release, and the knob turns by the angle between the
		// two points.
		UICamera.currentTouch.pos = new Vector2(800f, 200f);
		Send("MusicKnob", "OnPress", true);
		UICamera.currentTouch.pos = new Vector2(700f, 300f);
		Host.Frame();
		Send("MusicKnob", "OnPress", false);
		Send("Settings", "resetProgress");
		Send("Settings", "resetTransactions");
		Send("AnalyticsToggle", "OnClick");

		Assert.True(Printed("Audio: Music volume 0.75"));
		Assert.False(DataManager.Instance.persistentObject.allowAds);
		Assert.True(AnalyticsManager.gua.analyticsDisabled);
		// After Restart the asserts read reloaded data: the music volume and the opt-out outlive
		// the restart, and resetProgress cleared the first level.
		Restart();
		Assert.Equal(0.75f, DataManager.Instance.persistentObject.musicVolume, 3);
		Assert.Equal(0, DataManager.Instance.persistentObject.activeLevels[0][0]);
		Assert.Equal(1, PlayerPrefs.GetInt("GoogleUniversalAnalytics_optOut"));
	}

	/// <summary>A button click before the audio toolkit exists stays silent; after boot it plays.</summary>
	[Fact]
	public void MusicStartsAtSavedVolumesAndClicksSoundOnlyWithAudioController()
	{
		DataManager.Instance.persistentObject.musicVolume = 0.4f;
		DataManager.Instance.saveProgress();
		Restart();
		// Sent before Boot, when no audio controller exists yet, so the expected log has no click
		// from this button.
		new GameObject("Button").AddComponent<ButtonSound>().SendMessage("OnClick");
		Boot();
		Send("PlayButton", "OnClick");

		// Order matters: both saved volumes are applied before the music starts, and the click
		// from the play button comes last.
		Assert.Equal(new[] { "Audio: Music volume 0.4", "Audio: Sound volume 1", "Audio: music AmbianceMusic1 (Music volume 0.4)", "Audio: play Click (Sound volume 1)" },
			Host.Printed.Where(l => l.StartsWith("Audio")));
	}

	[Fact]
	public void AnalyticsSendsSessionStartSystemFactsAndAScreenHitPerNewScene()
	{
		Boot();
		Send("PlayButton", "OnClick");
		Host.Run(3f);
		string hits = File.ReadAllText(Cache);

		// Evidence of the first screen view, a session start, a one-time system fact and a screen
		// hit for each scene entered.
		Assert.Contains("t=screenview&sr=", hits);
		Assert.Contains("t=screenview&cd=screen-Preloader", hits);
		Assert.Contains("ec=StartSession", hits);
		Assert.Contains("ec=SystemInfo_since_v001&ea=deviceType", hits);
		Assert.Contains("cd=screen-Titlescreen", hits);
		Assert.Contains("cd=screen-LevelSelect", hits);
	}

	[Fact]
	public void ClientIdAndSystemFactsOutliveARestartAndOptOutStopsHits()
	{
		Boot();
		string id = AnalyticsManager.gua.clientID;
		Restart();
		Boot();
		string[] hits = File.ReadAllLines(Cache);

		// The client id is 16 characters long and is reused after Restart, so every hit in the
		// file carries it.
		Assert.Equal(16, id.Length);
		Assert.All(hits, h => Assert.Contains("&cid=" + id + "&", h));
		// Two boots give two session starts, while the device type is sent only once across both.
		Assert.Equal(2, hits.Count(h => h.Contains("ec=StartSession")));
		Assert.Single(hits, h => h.Contains("ea=deviceType"));
		AnalyticsManager.setPlayerPref_disableAnalyticsByUserOptOut(true);
		Send("PlayButton", "OnClick");
		Host.Run(3f);
		Restart();
		Boot();
		// After opting out, navigation, restart and a new boot add no lines to the queue.
		Assert.Equal(hits.Length, File.ReadAllLines(Cache).Length);
	}

	[Fact]
	public void PhoneRunsPopupCallbacksShowsPreloaderAndQuitsOnBack()
	{
		Boot();
		List<string> calls = new List<string>();
		MobileManager.Instance.nativeMessage("Saved", "Done", () => calls.Add("closed"));
		// Answering CLOSED runs only the close callback of the message.
		AndroidPopUp.Answer(AndroidDialogResult.CLOSED);
		MobileManager.Instance.nativeDialog("Quit?", "Sure?", () => calls.Add("close"), () => calls.Add("yes"), () => calls.Add("no"));
		// For the two-button dialog, NO runs the close callback and then the no callback, giving
		// the order "close", "no".
		AndroidPopUp.Answer(AndroidDialogResult.NO);
		MobileManager.Instance.showPreloader();
		MobileManager.Instance.hidePreloader();
		// Escape acts as the phone's back key, and one frame is enough to request quit.
		Host.SetKey(KeyCode.Escape, true);
		Host.Frame();

		Assert.Equal(new[] { "closed", "close", "no" }, calls);
		Assert.True(Printed("Immersive mode on"));
		Assert.True(Printed("Preloader: Loading | Wait 2 seconds please"));
		Assert.True(Printed("Preloader hidden"));
		Assert.True(Host.QuitRequested);
	}

	/// <summary>
	/// Navigates to the title screen up to eight times, giving each navigation two seconds, and
	/// returns the 1-based count at which a rate popup first appears, or 0 if none does.
	/// </summary>
	static int NavigationsToRatePrompt()
	{
		for (int i = 1; i <= 8; i++)
		{
			TransitionManager.Instance.navigateToScene("Titlescreen");
			Host.Run(2f);
			if (AndroidPopUp.current != null) return i;
		}
		return 0;
	}

	/// <summary>Boot's own navigation is the first of seven; remind keeps counting, rate or decline end it.</summary>
	[Fact]
	public void RatePromptComesEverySeventhNavigationUntilRatedOrDeclined()
	{
		Boot();
		// Boot already made one navigation, so the seventh comes after six more.
		Assert.Equal(6, NavigationsToRatePrompt());
		AndroidPopUp.Answer(AndroidDialogResult.REMIND);
		// REMIND restarts the count, so seven more are needed.
		Assert.Equal(7, NavigationsToRatePrompt());
		AndroidPopUp.Answer(AndroidDialogResult.RATED);
		Assert.True(Printed("OpenURL market://details?id=com.example.parking"));
		Assert.Equal(0, NavigationsToRatePrompt());
		// Deleting the rated flag brings the prompt back; DECLINED then ends it again.
		PlayerPrefs.DeleteKey("hasRatedApp");
		Assert.Equal(7, NavigationsToRatePrompt());
		AndroidPopUp.Answer(AndroidDialogResult.DECLINED);
		Assert.Equal(0, NavigationsToRatePrompt());
	}
}
