using UnityEngine;

public class WebManager : CustomUnitySingletonPersistent<WebManager>
{
	public enum Cobrands { none, fog, zensaVia, y8, pridaraGames }

	// Logo name per cobrand (the button adds "logo_"); empty hides the logo.
	public static string[] cobrandSpriteName = { "", "fog", "zensavia", "y8", "pridaragames" };

	public Cobrands cobrand;
	// Site per cobrand, in the order of Cobrands; set in the scene.
	public string[] cobrandUrls;
	// The zone is appended to this address; set in the scene.
	public string moreGamesUrl;

	public void cobrandClick()
	{
		UtilParking.OpenURL(cobrandUrls[(int)cobrand]);
	}

	public void moreGamesClick(string zone)
	{
		UtilParking.OpenURL(moreGamesUrl + zone);
	}
}
