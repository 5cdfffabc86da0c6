/*
 * Drives the level-select screen. Pack buttons show one of three skins. Picking an active pack
 * moves the highlight and plays tween1. When that tween completes, the level buttons are refilled
 * for the new pack and the tween plays back. Level buttons take their numbers, active state and
 * star counts from DataManager for the current pack.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	
	#region Zoom Properties
	public UITable packs;
	public UITable levels;
	public UITweener tween1;
	#endregion

	// Use this for initialization
	void Start () {
        packsUpdate();

		levelsUpdate();
	}

    private void packsUpdate()
    {
        {
            PackButton p;

            // Skin 2 marks the current pack, 1 other active packs and 0 inactive ones; labels are
            // one-based.
            for (int i = 0; i < packs.children.Count; i++)
            {
                p = packs.children[i].gameObject.GetComponent<PackButton>();
                if (CustomSingleton<DataManager>.Instance.isPackActive(i))
                {
                    if (i == CustomSingleton<DataManager>.Instance.currentPack)
                    {
                        p.setInstance(2, i + 1);
                    }
                    else
                    {
                        p.setInstance(1, i + 1);
                    }
                }
                else
                {
                    p.setInstance(0, i + 1);
                }
            }
        }
    }

	bool _anim;
	public void clickPack(GameObject button){
		// Clicks are ignored while _anim is true, which holds from the end of the forward tween
		// until the end of the reverse one.
		if(!_anim){
			int index =packs.children.IndexOf(button.transform);
			if(CustomSingleton<DataManager>.Instance.isPackActive(index)){
				// The previously current pack goes back to skin 1 before the clicked one takes
				// skin 2.
				packs.children[CustomSingleton<DataManager>.Instance.currentPack].GetComponent<PackButton>().setInstance(1, CustomSingleton<DataManager>.Instance.currentPack+1);
                    button.GetComponent<PackButton>().setInstance(2, index + 1);
				CustomSingleton<DataManager>.Instance.currentPack = index;
				tween1.PlayForward();
			}
		}
	}

    public void tween1Complete()
    {
        // Called at the end of each tween1 play: the first call sets _anim, refreshes the levels
        // and plays in reverse; the next call clears it.
        _anim = !_anim;
        if (_anim)
        {
            levelsUpdate();
            tween1.PlayReverse();
        }
    }

	private void levelsUpdate(){
		for(int i=0; i<levels.children.Count; i++){
			StateButton but = levels.children[i].gameObject.GetComponent<StateButton>();
			but.setIndex(i + 1);
            but.IsActive = CustomSingleton<DataManager>.Instance.isLevelActive(CustomSingleton<DataManager>.Instance.currentPack, i);
            // activeLevels[pack][level] is passed as the star count.
            but.setStars(CustomSingleton<DataManager>.Instance.persistentObject.activeLevels[CustomSingleton<DataManager>.Instance.currentPack][i]);
		}
	}

    public void clickNext()
    {
        // Unlike clickLevel, this calls setLastLevel on DataManager before going to the Garage.
        CustomSingleton<DataManager>.Instance.setLastLevel();
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("Garage");
    }

	public void clickLevel(GameObject button){
		int index = levels.children.IndexOf(button.transform);
        // Inactive levels ignore clicks; an active one becomes currentLevel and opens the Garage.
        if (CustomSingleton<DataManager>.Instance.isLevelActive(CustomSingleton<DataManager>.Instance.currentPack, index))
        {
            CustomSingleton<DataManager>.Instance.currentLevel = index;
            CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("Garage");
		}
	}
}
