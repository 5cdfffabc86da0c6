/*
 * Runs the garage screen as a scene singleton. cIndex picks which car object is shown, and the
 * arrow buttons step through the cars. A buy button appears for cars not owned. clickNext saves
 * the chosen car and loads the current map's first scene. Ownership comes from the saved
 * boughtCars list, and every car counts as owned on web builds.
 */
using UnityEngine;

public class Garage : CustomUnitySingleton<Garage> {

    public GameObject buyButton;
    public GameObject[] cars;
    public GameObject leftButton;
    public GameObject rightButton;

    [HideInInspector]
    public int cIndex = 0;

	// Use this for initialization
	void Start () {
        // An owned car starts with the buy button fully transparent.
        if (isCarBought && buyButton != null)
        {
            buyButton.GetComponent<UIWidget>().alpha = 0;
        }

        leftButton.SetActive(cIndex != 0);
        rightButton.SetActive(cIndex != cars.Length - 1);
	}

    public void clickNext()
    {
        if (isCarBought)
        {
            CustomSingleton<DataManager>.Instance.currentCar = cIndex;
            print("Go to map " + (CustomSingleton<DataManager>.Instance.currentMap) + " level " + (CustomSingleton<DataManager>.Instance.currentMapLevel));
            // currentMap 0 loads scene "Map_1_1"; an unowned car plays an error tween instead.
            CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("Map_" + (CustomSingleton<DataManager>.Instance.currentMap+1)+"_1");

        }
        else
        {
            CustomSingleton<TweenManger>.Instance.playForward("ShowError");
        }

    }

    public void clickRight()
    {
        if (cIndex < cars.Length - 1)
        {
            cars[cIndex].SetActive(false);
            // Only the selected car stays active: the old one is hidden before the index moves.
            cars[++cIndex].SetActive(true);
            startCamAnimation();
        }

    }

    public void clickLeft()
    {
        if (cIndex > 0)
        {
            cars[cIndex].SetActive(false);
            cars[--cIndex].SetActive(true);
            startCamAnimation();
        }
    }

    private void startCamAnimation()
    {
        // Arrows hide at either end of the list; the ShowBuy tween then plays in reverse for an
        // owned car and forward otherwise.
        leftButton.SetActive(cIndex != 0);
        rightButton.SetActive(cIndex != cars.Length - 1);
        if (isCarBought)
        {
            CustomSingleton<TweenManger>.Instance.continueReverse("ShowBuy");
        }
        else
        {
            CustomSingleton<TweenManger>.Instance.continueForward("ShowBuy");
        }
    }

    public void clickBuy()
    {
        // A boughtCars list too short to reach cIndex counts as not owned, the same as in
        // isCarBought.
        if (CustomSingleton<DataManager>.Instance.persistentObject.boughtCars.Count <= cIndex || !CustomSingleton<DataManager>.Instance.persistentObject.boughtCars[cIndex])
        {
            CustomUnitySingletonPersistent<StoreManager>.Instance.BuyCar(cIndex, () => {
                CustomSingleton<TweenManger>.Instance.continueReverse("ShowBuy");
            });
        }
    }

    #region proprty
    public bool isCarBought
    {
        get
        {
            // && binds before ||, so the result is (entry exists and is true) or a web build.
            return CustomSingleton<DataManager>.Instance.persistentObject.boughtCars.Count > cIndex && CustomSingleton<DataManager>.Instance.persistentObject.boughtCars[cIndex] || CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.web;
        }
    }
    #endregion

    public void restoreTransactions()
    {
        Unibiller.restoreTransactions();
    }
}
