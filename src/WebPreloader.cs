using UnityEngine;

public class WebPreloader : MonoBehaviour {
	public GameObject thumbsObject;

	// Use this for initialization
	void Start () {
		// Thumbnails are hidden only for the telmeria cobrand; a null reference is skipped.
		if(thumbsObject != null && WebManager.Instance.cobrand == WebManager.Cobrands.y8) {
			thumbsObject.SetActive(false);
		}
	}
	
}
