/*
 * Shows AdMob interstitial and banner ads for a persistent singleton. Start initializes the SDK,
 * sets targeting and test devices, registers event handlers, requests an interstitial and creates
 * a hidden top banner. Because an interstitial may not be loaded yet when a show is requested, two
 * flags hand the request to the loaded event. After an interstitial opens, the next one is
 * requested at once.
 */
using UnityEngine;
using UnionAssets.FLE;

public class AdMobCustomManager : CustomUnitySingletonPersistent<AdMobCustomManager>
{
	private GoogleMobileAdBanner banner1;
	private bool IsInterstisialsAdReady = false;
	private bool DealyedInterstisialsAd = false;

	
	public void log(string message)
	{
		Debug.Log("AdMob Custom Event: " + message);
	}

	/// <summary>
	/// Shows at once if an interstitial is loaded. Otherwise it sets the delayed flag so
	/// OnInterstisialsLoaded shows the ad when it arrives. Several calls before loading ends still
	/// give one show.
	/// </summary>
	public void ShowInterstitialAd() {
		
		if(IsInterstisialsAdReady) {
			GoogleMobileAd.ShowInterstitialAd();
		} else {
			DealyedInterstisialsAd = true;
		}
	}

	/// <summary>
	/// Requires Start to have created banner1. If the banner has not loaded yet, ShowOnLoad makes
	/// it appear when loading finishes.
	/// </summary>
	public void ShowBanner() {
		if(banner1.IsLoaded) {
			banner1.Show();
		} else {
			banner1.ShowOnLoad = true;
		}
	}

	public void HideBanner() {
		banner1.Hide();
	}

	void Start()
	{
		/********************
		* Init				*
		********************/
		//Init should be called before any other GoogleMobileAds calls
		GoogleMobileAd.Init();

		GoogleMobileAd.SetGender(GoogleGender.Male);
		GoogleMobileAd.AddKeyword("game");

		// Each id is registered before any ad request below, so the test-device setting is in
		// place for those requests.
		string[] testDevices = {"1B4223DE522326BEEE3BA6BA27D6D052","B517D5C1AD9C60AEDA806CA8C6110CC4",
			"780C6AA9AE687A010434D2DABD6F6167",
			"BF4CE488879820F9A52B9F797AF732E8",
			"57F16EF3EFC0B0478106950BCA5AE292",
			"8778FD0EFEB531C104A1194844A456F7",
			"B3BDECB1C0E64335858C657ADAA1180B"};
		foreach(string device in testDevices)
			GoogleMobileAd.AddTestDevice(device);

		/********************
		* Events			*
		********************/
		//Named event handlers
		GoogleMobileAd.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		GoogleMobileAd.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
		GoogleMobileAd.addEventListener("on_interstitial_ad_closed", OnInterstisialsClosed);
		GoogleMobileAd.addEventListener("on_interstitial_ad_failed_loading", OnInterstisialsFailedLoading);
		GoogleMobileAd.addEventListener("on_interstitial_ad_left_application", OnInterstisialsLeftApplication);
		
		GoogleMobileAd.addEventListener("on_banner_ad_loaded", OnBannerLoaded);
		GoogleMobileAd.addEventListener("on_banner_ad_opened", OnBannerOpened);
		GoogleMobileAd.addEventListener("on_banner_ad_closed", OnBannerClosed);
		GoogleMobileAd.addEventListener("on_banner_ad_failed_loading", OnBannerFailedLoading);
		GoogleMobileAd.addEventListener("on_banner_ad_left_application", OnBannerLeftApplication);
		/********************
		* Create Ad			*
		********************/

		GoogleMobileAd.LoadInterstitialAd();

		// Created with ShowOnLoad false, so the banner stays hidden until ShowBanner is called.
		banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
		banner1.ShowOnLoad = false;
		this.log("AAAAAAAAAAA LOAD ADS");
		// The load request has only just been made, so the ad is usually not ready here. This call
		// then only sets the delayed flag, and the ad shows from OnInterstisialsLoaded.
		ShowInterstitialAd();

	}
	



	/// <summary>
	/// Marks the ad ready and fulfils a pending show request. The flag is then cleared so that
	/// request is served only once.
	/// </summary>
	private void OnInterstisialsLoaded (CEvent e) {
		log("OnInterstisialsLoaded " + e);
		IsInterstisialsAdReady = true;
		if(DealyedInterstisialsAd) {
			GoogleMobileAd.ShowInterstitialAd();
			DealyedInterstisialsAd = false;
		}
	}
	
	/// <summary>
	/// The opened ad is used up, so the ready flag is cleared and the next interstitial is
	/// requested right away. A later ShowInterstitialAd can then show without waiting.
	/// </summary>
	private void OnInterstisialsOpen (CEvent e) {
		log("OnInterstisialsOpen " + e);
		IsInterstisialsAdReady = false;
		GoogleMobileAd.LoadInterstitialAd();
	}
	private void OnInterstisialsClosed (CEvent e) {
		log("OnInterstisialsClosed" + e);
		IsInterstisialsAdReady = false;

	}
	/// <summary>
	/// Only logs. The ready flag stays false and a pending delayed request stays set, so it waits
	/// for a later loaded event.
	/// </summary>
	private void OnInterstisialsFailedLoading (CEvent e) {
		log("OnInterstisialsFailedLoading " + e);
	}
	private void OnInterstisialsLeftApplication (CEvent e) {
		log("OnInterstisialsLeftApplication " + e);
	}
	

	/// <summary>
	/// The banner handlers only log; banner showing is driven by IsLoaded and ShowOnLoad in
	/// ShowBanner.
	/// </summary>
	private void OnBannerLoaded (CEvent e) {
		log("OnBannerLoaded " + e);
	}
	private void OnBannerOpened (CEvent e) {
		log("OnBannerOpened " + e);
	}
	private void OnBannerClosed (CEvent e) {
		log("OnBannerClosed " + e);
	}
	private void OnBannerFailedLoading (CEvent e) {
		log("OnBannerFailedLoading " + e);
	}
	private void OnBannerLeftApplication (CEvent e) {
		log("OnBannerLeftApplication " + e);
	}
}
