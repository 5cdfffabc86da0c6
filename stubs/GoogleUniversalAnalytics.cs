// Stand-in for the analytics client (GoogleUniversalAnalytics): builds measurement-protocol hits and, with no network here, appends each to the offline cache file.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class GoogleUniversalAnalytics {
	public enum HitType { Pageview, Screenview, Event, Transaction, Item, Social, Exception, Timing }

	static GoogleUniversalAnalytics instance;

	public static GoogleUniversalAnalytics Instance {
		get {
			if (instance == null) instance = new GoogleUniversalAnalytics();
			return instance;
		}
	}

	public bool analyticsDisabled;
	public string clientID;
	/// <summary>
	/// Always false in this stub, while the real client checks the network.
	/// </summary>
	public bool internetReachable { get { return false; } }

	string trackingID;
	string cacheFilePath;
	StringBuilder hit;

	public void initialize(MonoBehaviour owner, string trackingID, string clientID, string bundleId, string appVersion, bool useHTTPS, string offlineCacheFilePath) {
		this.trackingID = trackingID;
		this.clientID = clientID;
		cacheFilePath = offlineCacheFilePath;
	}

	public void beginHit(HitType type) {
		hit = new StringBuilder("v=1");
		add("tid", trackingID);
		add("cid", clientID);
		add("t", type.ToString().ToLowerInvariant());
	}

	void add(string key, string value) {
		hit.Append('&').Append(key).Append('=').Append(Uri.EscapeDataString(value));
	}

	void add(string key, double value) {
		add(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public void addScreenResolution(int width, int height) { add("sr", width + "x" + height); }
	public void addScreenColors(int depth) { add("sd", depth + "-bits"); }
	public void addUserLanguage(string language) { add("ul", language); }
	public void addScreenName(string name) { add("cd", name); }

	public void sendHit() {
		// Hits only go to the cache file, and are dropped when analytics is disabled or there is
		// no path. The real client sends them over HTTP when online.
		if (!analyticsDisabled && !string.IsNullOrEmpty(cacheFilePath))
			File.AppendAllText(cacheFilePath, hit + "\n");
		hit = null;
	}

	public void sendAppScreenHit(string screenName) {
		beginHit(HitType.Screenview);
		addScreenName(screenName);
		sendHit();
	}

	public void sendEventHit(string category, string action, string label = null, int value = -1) {
		beginHit(HitType.Event);
		add("ec", category);
		add("ea", action);
		if (label != null) add("el", label);
		if (value >= 0) add("ev", value);
		sendHit();
	}

	public void sendTransactionHit(string transactionID, string affiliation, double revenue, double shipping, double tax, string currencyCode) {
		beginHit(HitType.Transaction);
		add("ti", transactionID);
		add("ta", affiliation);
		add("tr", revenue);
		add("ts", shipping);
		add("tt", tax);
		add("cu", currencyCode);
		sendHit();
	}

	public void sendItemHit(string transactionID, string name, double price, int quantity, string code, string category, string currencyCode) {
		beginHit(HitType.Item);
		add("ti", transactionID);
		add("in", name);
		add("ip", price);
		add("iq", quantity);
		add("ic", code);
		add("iv", category);
		add("cu", currencyCode);
		sendHit();
	}

	/// <summary>Each hit is appended and the file closed at once, so nothing is left open.</summary>
	public void closeOfflineCacheFile() {}

	internal static void Reset() {
		instance = null;
	}
}
