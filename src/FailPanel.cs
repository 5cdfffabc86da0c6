/*
 * Fills the fail panel's optional labels with the current pack and level shown one-based, so
 * internal values 0 and 4 read "Pack 1" and "Level 5".
 */
using UnityEngine;

public class FailPanel : MonoBehaviour {

    public UILabel packLabel;
    public UILabel levelLabel;

	// Use this for initialization
	void Start () {
        if (packLabel != null)
        {
            packLabel.text = "Pack " + (CustomSingleton<DataManager>.Instance.currentPack + 1);
        }

        if (levelLabel != null)
        {
            levelLabel.text = "Level " + (CustomSingleton<DataManager>.Instance.currentLevel + 1);
        }
	}
}
