/*
 * Wraps Android native UI: message boxes, yes/no dialogs, a rate prompt and a preloader. It also
 * quits the app when Escape, Unity's mapping of the Android back key, is pressed. Each popup's
 * completion handler clears itself, then runs the caller's optional callbacks. rateThisApp counts
 * its calls. Once Start has run, and while no rating choice is stored in PlayerPrefs, it
 * periodically shows the rate popup with a store link built from GameManager's bundleId.
 */
using System;
using UnityEngine;

public class MobileManager : CustomUnitySingletonPersistent<MobileManager> {
	/// <summary>
	/// The value the call counter must exceed before the rate popup appears; see rateThisApp for
	/// the trace.
	/// </summary>
	private const int NumberTransitionsForRate = 5;
	internal int transitionsForRate;
	internal bool initialized;

	void Start()
	{
		initialized = true;
		ImmersiveMode.instance.EnableImmersiveMode ();
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	public void nativeMessage(string title, string message, Action onClose = null, string ok = "Ok") {
		AndroidMessage msg = AndroidMessage.Create(title, message, ok);
		msg.OnComplete = () => {
			msg.OnComplete = null;
			Debug.Log("Android Message was just closed");

			if (onClose != null) {
				onClose ();
			}
		};
	}

	public void nativeDialog(string title, string message, Action onClose = null, Action onCloseYes = null, Action onCloseNo = null, string yes = "Yes", string no = "No")
	{
		AndroidDialog dialog = AndroidDialog.Create(title, message, yes, no);
		// onClose runs for every result before the YES or NO callback; any other result reaches
		// only onClose.
		dialog.OnComplete = delegate(AndroidDialogResult result) {
			dialog.OnComplete = null;
			Debug.Log("Android Dialog was just closed");

			if (onClose != null) {
				onClose ();
			}

			switch (result) {
			case AndroidDialogResult.YES:
				if(onCloseYes != null){
					onCloseYes();
				}
				break;
			case AndroidDialogResult.NO:
				if(onCloseNo != null){
					onCloseNo();
				}
				break;
			}
		};
	}

	private void showRatePopUp(string title, string message, string url, Action onComplete = null, Action onRated = null, Action onRemind = null, Action onDeclined = null)
	{
		AndroidRateUsPopUp rate = AndroidRateUsPopUp.Create(title,message, url);
		// onComplete runs first for every result, then exactly one of onRated, onRemind or
		// onDeclined for RATED, REMIND or DECLINED; any other result reaches only onComplete.
		rate.OnComplete = delegate(AndroidDialogResult result) {
			rate.OnComplete = null;
			if(onComplete != null){
				onComplete();
			}
			switch(result){
			case AndroidDialogResult.RATED:
				Debug.Log("Rate button pressed");
				if(onRated != null){
					onRated();
				}
				break;
			case AndroidDialogResult.REMIND:
				Debug.Log("Remind button pressed");
				if(onRemind != null){
					onRemind();
				}
				break;
			case AndroidDialogResult.DECLINED:
				Debug.Log("Decline button pressed");
				if(onDeclined != null){
					onDeclined();
				}
				break;
			}
		};
	}

	/// <summary>
	/// Shows rate popUp.
	/// </summary>
	public void rateThisApp(){
		// Start sets initialized, so calls made before it are ignored and are not counted.
		if (!initialized)
			return;

		// Rating or declining stores this key and ends all future prompts; choosing remind stores
		// nothing, so prompting continues.
		if (PlayerPrefs.HasKey ("hasRatedApp"))
			return;

		// The post-increment compares the old value. From 0, calls 1 to 6 see 0 to 5 and fail,
		// call 7 sees 6 and passes, then the counter resets to 0, so the popup appears on every
		// 7th eligible call.
		if (transitionsForRate++ > NumberTransitionsForRate) {
			transitionsForRate = 0;

			string title = "Like this game?";
			string message = "Please rate to support future updates!";
			string url = "market://details?id=" + CustomUnitySingletonPersistent<GameManager>.Instance.bundleId;

			showRatePopUp (title, message, url, null, delegate() {
				PlayerPrefs.SetInt("hasRatedApp", 1);
			}, delegate() {
				//do nothing
			}, delegate() {
				PlayerPrefs.SetInt("hasRatedApp", 1);
			}
			);
	}
	}

	/// <summary>
	/// Shows preloader
	/// </summary>
	/// <param name="title">Preloader title.</param>
	/// <param name="message">Preloader message.</param>
	public void showPreloader(string title = "Loading", string message = "Wait 2 seconds please")
	{
		AndroidNativeUtility.ShowPreloader(title, message);
	}

	/// <summary>
	/// Hides preloader
	/// </summary>
	public void hidePreloader()
	{
		AndroidNativeUtility.HidePreloader();
	}
}
