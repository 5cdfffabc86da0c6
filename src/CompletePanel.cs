/*
 * Fills the level-complete panel with one-based pack and level numbers and then reveals one star
 * for each remaining health point.
 */
using UnityEngine;

public class CompletePanel : MonoBehaviour {

    public UILabel packLabel;
    public UILabel levelLabel;
    public UITweener[] tweenStars;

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

        foreach (UITweener u in tweenStars)
        {
            // Stars start at zero scale so animationComplete can grow them in with their tweens.
            u.transform.localScale = Vector3.zero;
        }
	}

    public void animationComplete()
    {
		for (int i=0; i<tweenStars.Length; i++)
        {
			// With health 2 and three stars, only stars 0 and 1 play; the third stays at zero
			// scale.
			if (i < CustomUnitySingleton<ParkingManager>.Instance.health)
            {
                tweenStars[i].PlayForward();
            }
        }
    }
}
