/*
 * Covers purchases, ads, outbound links, web cobranding and the purchase request queue. Billing
 * answers that would come from the store later are simulated by reading private static event
 * fields of Unibiller through reflection and invoking them. Results are checked in saved data, the
 * analytics queue file and printed ad and URL lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	const string Id = "com.calnenia.skill3dparkingradioactiverumble.";

	static string Cache { get { return Path.Combine(Application.persistentDataPath, "GUA-offline-queue.dat"); } }

	/// <summary>
	/// Counts how many interstitial ads have been shown so far, from the printed log.
	/// </summary>
	static int Shown() { return Host.Printed.Count(l => l == "Ad: interstitial shown"); }

	/// <summary>Fires a billing event as the store would answer later.</summary>
	static void Raise(string evt, object arg)
	{
		((Delegate)Billing(evt).GetValue(null)).DynamicInvoke(arg);
	}

	/// <summary>
	/// Private static event field of Unibiller; GetField returns null when no field has that name.
	/// </summary>
	static FieldInfo Billing(string evt) { return typeof(Unibiller).GetField(evt, BindingFlags.NonPublic | BindingFlags.Static); }

	[Fact]
	public void PaidPurchasesRemoveAdsSkipTheLevelAndBuyACar()
	{
		Play();
		Unibiller.testPurchasesSucceed = true;
		Send("LevelUIManager", "skipAdsClick");
		Send("LevelUIManager", "skipLevelClick");
		Host.Run(3f);
		Send("LevelSelect", "clickLevel", Find("element01"));
		Host.Run(3f);
		Send("Garage", "clickRight");
		Send("Garage", "clickBuy");
		PersistentObjectData data = DataManager.Instance.persistentObject;
		string[] hits = File.ReadAllLines(Cache);

		Assert.False(data.allowAds);
		Assert.Equal(1, data.activeLevels[0][0]);
		Assert.Equal(new List<bool> { true, true }, data.boughtCars);
		Assert.Equal("Paid", data.analyticsUserType);
		Assert.Single(hits, h => h.Contains("ec=UserType&ea=UserPaid"));
		// Three paid transactions (remove ads, skip level, car), each with the same price, tax and
		// currency tail.
		Assert.Equal(3, hits.Count(h => h.Contains("t=transaction") && h.EndsWith("&tr=0.99&ts=0&tt=0.29&cu=EUR")));
		// Only the interstitial shown when the level loaded; ad removal stops any further ones.
		Assert.Equal(1, Shown());
	}

	[Fact]
	public void InterstitialShowsOnLoadThenAtOnceAndSkipAdsHidesWhenAdsAreOff()
	{
		Play();
		Assert.Equal(1, Shown());
		Send("LevelUIManager", "nextClick");
		// Next shows an interstitial at once because one is already loaded.
		Assert.Equal(2, Shown());
		Host.Run(3f);
		Host.LoadScene("Map_1_1");
		Host.Frame();
		Send("LevelUIManager", "skipIntro");
		Host.Run(1.5f);
		Unibiller.testPurchasesSucceed = true;
		Send("LevelUIManager", "skipAdsClick");
		Host.Frame();
		Send("LevelUIManager", "nextClick");
		AdMobCustomManager.Instance.ShowBanner();
		AdMobCustomManager.Instance.HideBanner();

		Assert.False(Find("SkipAdsButton").activeSelf);
		// Once ads are bought off, the skip-ads button hides and next shows no interstitial.
		Assert.Equal(2, Shown());
		Assert.True(Printed("Ad: banner shown at UpperCenter"));
		Assert.True(Printed("Ad: banner hidden"));
	}

	/// <summary>Requests made before the first load and while the next one loads each give one show.</summary>
	[Fact]
	public void SeveralInterstitialRequestsBeforeALoadGiveOneShow()
	{
		Scenes.Start(GameManager.GameType.mobile);
		// Three requests before the first ad has loaded collapse into one show.
		for (int i = 0; i < 3; i++) AdMobCustomManager.Instance.ShowInterstitialAd();
		Host.Frame();
		Assert.Equal(1, Shown());
		for (int i = 0; i < 3; i++) AdMobCustomManager.Instance.ShowInterstitialAd();
		// Three more while the next ad loads again give exactly one further show.
		Host.Run(1f);
		Assert.Equal(2, Shown());
	}

	[Fact]
	public void LinksOpenTheSiteStorePagesAndOnlyGamesOfThisPlatform()
	{
		// The billing platform chosen here decides which store the More Games links open and which
		// games the credits list keeps.
		Unibiller.BillingPlatform = Unibill.Impl.BillingPlatform.AmazonAppstore;
		Scenes.Start(GameManager.GameType.mobile);
		Host.Frame();
		Send("MoreGamesButton", "OnClick");
		Host.Run(4f);
		Send("MoreGamesButton", "OnClick");
		Send("SiteButton", "OnClick");
		Assert.True(Find("MoreGamesButton").activeSelf);
		Send("CreditsButton", "OnClick");
		Host.Run(3f);
		Send("Credits", "gameClick", Find("Game1"));
		Send("Credits", "logoClick");
		string hits = File.ReadAllText(Cache);

		Assert.False(Find("Game2").activeSelf);
		// Both More Games clicks open the store search page of the chosen platform.
		Assert.Equal(2, Host.Printed.Count(l => l.StartsWith("OpenURL http://www.amazon.com/s/ref=bl_sr_mobile-apps")));
		Assert.True(Printed("OpenURL https://www.example.com"));
		Assert.True(Printed("OpenURL http://www.amazon.com/Calnenia-Virality/dp/B00JGV600S"));
		Assert.True(Printed("OpenURL http://www.calnenia.com"));
		// The zone text on the button press is URL-encoded, so its space appears as %20.
		Assert.Contains("ec=ClickMoreGamesButton&ea=button_preloader&el=button_preloader%200", hits);
		Assert.Contains("ec=ClickMoreGamesButtonPlatform&ea=AmazonAppstore", hits);
	}

	[Fact]
	public void WebCobrandShowsItsLogoOpensItsSiteAndHidesThumbsAndTutorialGames()
	{
		Scenes.Start(GameManager.GameType.web);
		WebManager.Instance.cobrand = WebManager.Cobrands.y8;
		Host.Frame();
		Send("MoreGamesButton", "OnClick");
		// Thumbs hide at once for the web build.
		Assert.False(Find("Thumbs").activeSelf);
		Host.Run(4f);
		Send("CobrandButton", "OnClick");

		// The cobrand sets both the sprite and the button's normal sprite, so hovering does not
		// bring back another logo.
		Assert.Equal("logo_y8", Find("CobrandButton").GetComponent<UISprite>().spriteName);
		Assert.Equal("logo_y8", Find("CobrandButton").GetComponent<UIButton>().normalSprite);
		Assert.False(Find("MoreGamesButton").activeSelf);
		Assert.True(Printed("OpenURL https://games.example.com/?zone=button_preloader"));
		Assert.True(Printed("OpenURL https://y8.example.com"));
		Host.LoadScene("Map_1_1");
		Host.Frame();
		Send("LevelUIManager", "skipIntro");
		Host.Frame();
		// On web the tutorial panel still shows, but the more-games block in the level does not.
		Assert.True(Find("TutorialPanel").activeSelf);
		Assert.False(Find("MoreGames").activeSelf);
	}

	/// <summary>While billing is silent requests stay pending; its later answers reach only the first request.</summary>
	[Fact]
	public void StoreUtilKeepsOnePendingRequestPerProductUntilAnswered()
	{
		StoreUtil store = new StoreUtil();
		List<string> calls = new List<string>();
		Action<string> buy = tag => store.initiatePurchaseAction(Id + "car2", () => calls.Add(tag + " done"), () => calls.Add(tag + " failed"), () => calls.Add(tag + " cancelled"));
		PurchasableItem car = Unibiller.GetPurchasableItemById(Id + "car2");
		// Made before initialize, so it gets no answer at all.
		buy("early");
		store.initialize();
		// With the failure handler removed, the unpaid purchases below raise no answer, so "first"
		// stays pending and "second", for the same product, is dropped.
		object answer = Billing("onPurchaseFailed").GetValue(null);
		Billing("onPurchaseFailed").SetValue(null, null);
		buy("first");
		buy("second");
		Billing("onPurchaseFailed").SetValue(null, answer);
		// Restoring the handler and then raising two cancels: the first reaches "first" and the
		// second finds no request left.
		Raise("onPurchaseCancelled", car);
		Raise("onPurchaseCancelled", car);
		buy("unpaid");
		Unibiller.testPurchasesSucceed = true;
		buy("paid");
		// CRITICAL_ERROR marks billing not ready, so "not ready" gets no callback;
		// SUCCESS_WITH_ERRORS counts as ready.
		Raise("onBillerReady", UnibillState.CRITICAL_ERROR);
		buy("not ready");
		Raise("onBillerReady", UnibillState.SUCCESS_WITH_ERRORS);
		buy("ready");

		Assert.Equal(new[] { "first cancelled", "unpaid failed", "paid done", "ready done" }, calls);
		// Only "paid" and "ready" were bought.
		Assert.Equal(2, Unibiller.GetPurchaseCount(car));
	}

	[Fact]
	public void RestoreGrantsBoughtCarsAndRemovesAdsOnlyWhenItSucceeds()
	{
		Boot();
		Unibiller.testPurchasesSucceed = true;
		Unibiller.initiatePurchase(Id + "car3", "");
		Unibiller.initiatePurchase(Id + "removeads", "");
		PersistentObjectData data = DataManager.Instance.persistentObject;
		// A failed restore leaves the car list and allowAds unchanged.
		Raise("onTransactionsRestored", false);
		Assert.Equal(new List<bool> { true }, data.boughtCars);
		Assert.True(data.allowAds);
		Unibiller.restoreTransactions();
		// Car 3 lands at index 2, and index 1 stays false because it was not bought.
		Assert.Equal(new List<bool> { true, false, true }, data.boughtCars);
		Assert.False(data.allowAds);
	}
}
