using UnityEngine;

public class ButtonHidePlatform : MonoBehaviour {

	public bool hideOnWeb = true;

	// Use this for initialization
	void Start () {
		// Deactivates its object at start: on web builds when hideOnWeb is true, on mobile builds
		// when it is false; other game types keep it.
		gameObject.SetActive(!((hideOnWeb && CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.web) ||
			(!hideOnWeb && CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.mobile)));
	}
}
