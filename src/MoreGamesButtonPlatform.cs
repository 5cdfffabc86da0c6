/*
 * Opens the developer page on the store for the current billing platform when clicked while
 * enabled, after sending an analytics event named after the platform.
 */
using UnityEngine;

public class MoreGamesButtonPlatform : MonoBehaviour {

    public string GooglePlayUrl = "https://play.google.com/store/apps/developer?id=Calnenia";
    public string AmazonUrl = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calnenia&node=2350149011";
    public string iTunesUrl = "https://itunes.apple.com/us/artist/calnenia/id849691959";

	// Use this for initialization
	void Start () {
	
	}

    void OnClick () {
        // A disabled component ignores clicks, so neither the event nor the link fires.
        if (!enabled) {
            return;
        }
		AnalyticsManager.sendEventHit ("ClickMoreGamesButtonPlatform", Unibiller.BillingPlatform.ToString(), Unibiller.BillingPlatform.ToString(), 1);
        switch (Unibiller.BillingPlatform)
        {
            case Unibill.Impl.BillingPlatform.GooglePlay:
                UtilParking.OpenURL(GooglePlayUrl);
                break;
            case Unibill.Impl.BillingPlatform.AmazonAppstore:
                UtilParking.OpenURL(AmazonUrl);
                break;
            case Unibill.Impl.BillingPlatform.iOS_AppStore:
                UtilParking.OpenURL(iTunesUrl);
                break;
            // Unlisted platforms fall back to the iTunes page.
            default:
                UtilParking.OpenURL(iTunesUrl);
                break;
        }
	}
}
