// Stand-in for the native Android popups (AndroidMessage, AndroidDialog, AndroidRateUsPopUp...): prints what a phone would show.
using System;
using UnityEngine;

public abstract class AndroidPopUp {
	public static AndroidPopUp current;

	protected void Open(string text) {
		// Prints the text instead of showing a native Android dialog; a later Answer closes it.
		Host.Print(text);
		current = this;
	}

	protected abstract void Complete(AndroidDialogResult result);

	/// <summary>Answers the open popup, which closes and runs its OnComplete; false when none is open.</summary>
	public static bool Answer(AndroidDialogResult result) {
		AndroidPopUp popup = current;
		if (popup == null) return false;
		current = null;
		popup.Complete(result);
		return true;
	}
}

public class AndroidMessage : AndroidPopUp {
	public Action OnComplete;

	public static AndroidMessage Create(string title, string message, string ok) {
		AndroidMessage popup = new AndroidMessage();
		popup.Open("Popup: " + title + " | " + message + " [" + ok + "]");
		return popup;
	}

	protected override void Complete(AndroidDialogResult result) {
		if (OnComplete != null) OnComplete();
	}
}

public class AndroidDialog : AndroidPopUp {
	public Action<AndroidDialogResult> OnComplete;

	public static AndroidDialog Create(string title, string message, string yes, string no) {
		AndroidDialog popup = new AndroidDialog();
		popup.Open("Popup: " + title + " | " + message + " [" + yes + "] [" + no + "]");
		return popup;
	}

	protected override void Complete(AndroidDialogResult result) {
		if (OnComplete != null) OnComplete(result);
	}
}

public class AndroidRateUsPopUp : AndroidPopUp {
	public Action<AndroidDialogResult> OnComplete;
	string url;

	public static AndroidRateUsPopUp Create(string title, string message, string url) {
		AndroidRateUsPopUp popup = new AndroidRateUsPopUp();
		popup.url = url;
		popup.Open("Popup: " + title + " | " + message + " [Rate] [Remind] [Decline]");
		return popup;
	}

	protected override void Complete(AndroidDialogResult result) {
		if (result == AndroidDialogResult.RATED) Application.OpenURL(url);
		if (OnComplete != null) OnComplete(result);
	}
}

public static class AndroidNativeUtility {
	public static void ShowPreloader(string title, string message) {
		Host.Print("Preloader: " + title + " | " + message);
	}

	public static void HidePreloader() {
		Host.Print("Preloader hidden");
	}
}

public class ImmersiveMode {
	public static readonly ImmersiveMode instance = new ImmersiveMode();

	public void EnableImmersiveMode() {
		// Only prints in this stub, while the plugin hides Android's system bars.
		Host.Print("Immersive mode on");
	}
}
