using UnityEngine;

public class SkipAdsButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame so the button hides once ads are disabled; an inactive object no
		// longer gets Update.
		if(!DataManager.Instance.persistentObject.allowAds) {
			gameObject.SetActive(false);
		}
	
	}
}
