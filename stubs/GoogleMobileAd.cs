// Stand-in for the ad network plugin (GoogleMobileAd...): prints what a phone would show.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

namespace UnionAssets.FLE {
	public class CEvent {
		public string name;

		public CEvent(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}
}

public enum GADBannerSize { BANNER }

public enum GoogleGender { Unknown, Male, Female }

public class GoogleMobileAdBanner {
	public bool IsLoaded { get; private set; }
	public bool ShowOnLoad = true;
	TextAnchor anchor;

	internal GoogleMobileAdBanner(TextAnchor anchor) {
		this.anchor = anchor;
		Host.Later(() => {
			IsLoaded = true;
			GoogleMobileAd.Dispatch("on_banner_ad_loaded");
			if (ShowOnLoad) Show();
		});
	}

	public void Show() {
		Host.Print("Ad: banner shown at " + anchor);
	}

	public void Hide() {
		Host.Print("Ad: banner hidden");
	}
}

public static class GoogleMobileAd {
	static Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();
	static bool interstitialLoaded;

	/// <summary>
	/// These are empty in this stub, while the plugin passes them to the native ads SDK.
	/// </summary>
	public static void Init() {}
	public static void SetGender(GoogleGender gender) {}
	public static void AddKeyword(string keyword) {}
	public static void AddTestDevice(string device) {}

	public static void addEventListener(string name, Action<CEvent> listener) {
		if (!listeners.ContainsKey(name)) listeners[name] = new List<Action<CEvent>>();
		listeners[name].Add(listener);
	}

	internal static void Dispatch(string name) {
		if (!listeners.ContainsKey(name)) return;
		foreach (Action<CEvent> listener in listeners[name].ToArray()) listener(new CEvent(name));
	}

	public static void LoadInterstitialAd() {
		Host.Later(() => {
			interstitialLoaded = true;
			Dispatch("on_interstitial_ad_loaded");
		});
	}

	public static void ShowInterstitialAd() {
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		Host.Print("Ad: interstitial shown");
		Dispatch("on_interstitial_ad_opened");
		// Closed follows opened at once in this stub, while a real interstitial closes only when
		// the user dismisses it.
		Dispatch("on_interstitial_ad_closed");
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		return new GoogleMobileAdBanner(anchor);
	}

	internal static void Reset() {
		listeners.Clear();
		interstitialLoaded = false;
	}
}
