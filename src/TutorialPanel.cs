/*
 * Hides the more-games object for four cobrands. On exit, it tells ParkingManager the tutorial is
 * done and then hides the panel.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour {
	public GameObject moreGamesObject;

	// Use this for initialization
	void Start () {
		if(WebManager.Instance.cobrand == WebManager.Cobrands.fog ||
		   WebManager.Instance.cobrand == WebManager.Cobrands.zensaVia ||
		   WebManager.Instance.cobrand == WebManager.Cobrands.y8  ||
		   WebManager.Instance.cobrand == WebManager.Cobrands.pridaraGames) {
			moreGamesObject.SetActive(false);
		}
	}
	
	public void clickExit() {
		ParkingManager.Instance.tutorialDone();
		gameObject.SetActive(false);
	}
}
