/*
 * Logs each click to analytics with its zone and index, then either hands the zone to WebManager
 * or opens a store page chosen by the billing platform.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour
{
	public enum mZones
	{
		preloader,
		titleScreen,
		mapSelect,
		garage,
		tutorial,
		game,
		endScreen,
		failScreen,
		completeScreen
	};

	public mZones zone;
	public int index;
	
	/// <summary>
	/// Entries follow mZones order, so zones[(int)zone] gives that zone's label; both lists have
	/// nine entries.
	/// </summary>
	private string[] zones = new string[] {
		"button_preloader",
		"button_titleScreen",
		"button_mapSelect",
		"button_garage",
		"button_tutorial",
		"button_game",
		"button_endScreen",
		"button_failScreen",
		"button_completeScreen"
	};

	/// <summary>
	/// These are public fields, so values set in the inspector replace the defaults.
	/// </summary>
	public string GooglePlayUrl = @"https://play.google.com/store/apps/developer?id=Calnenia";
	public string AmazonUrl = @"http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calnenia&node=2350149011";
	public string iTunesUrl = @"https://itunes.apple.com/us/artist/calnenia/id000000000";
	
	void Start() 
	{
	}
	
	void OnClick()
	{
		if (!enabled) { return; }

		// The zone label is sent alone and joined with index, e.g. garage with index 2 gives
		// "button_garage 2".
		AnalyticsManager.sendEventHit ("ClickMoreGamesButton", zones [(int)zone], zones [(int)zone] + " " + index, 1);

		if (GameManager.Instance.gameType == GameManager.GameType.web) {
			WebManager.Instance.moreGamesClick(zones[(int) zone]);					
		} else {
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
			// Any other platform uses the iTunes link.
			default:
				UtilParking.OpenURL(iTunesUrl);
				break;
			}
		}
	}
}
