/*
 * Runs the in-level HUD as a scene singleton, showing and hiding panels as ParkingManager and the
 * player move through a level. Start leaves only the intro panel visible. startTutorial or
 * startTimer replaces it, and startFlagComplete reveals the HUD and starts the game. lostGame or
 * winGame brings up the result panels. Click handlers change scenes through TransitionManager, buy
 * items through StoreManager and drive CameraManager. inputSetting turns the UI camera off and on.
 */
using UnityEngine;

public class LevelUIManager : CustomUnitySingleton<LevelUIManager> {
    /// <summary>
    /// Three labels: minutes, seconds and hundredths.
    /// </summary>
    public UILabel[] timeLabel;

    public GameObject[] lifeHolder;

    public PausePanel pausePanel;

    public GameObject completePanel;
    public GameObject endPanel;
    public GameObject failPanel;
    public GameObject hitCarSprite;
    public GameObject hudPanel;
    public GameObject introPanel;
    

    public UICamera uiCamera;

    public ControllerBase carController;

    public GameObject startFlag;
    public GameObject tutorialPanel;
    public GameObject freeCameraTut;

    public UIToggle cameraButton;
    /// <summary>
    /// Static, so the free-camera tutorial shows at most once per run, even across scene loads.
    /// </summary>
    private static bool showCameraTutorial = true;

    // Use this for initialization
    void Start()
    {
        // The toggle mirrors the saved camera type: true means free camera and false means follow.
        cameraButton.value = CustomSingleton<DataManager>.Instance.persistentObject.cameraType;

        pausePanel.gameObject.SetActive(false);
        completePanel.gameObject.SetActive(false);
        endPanel.gameObject.SetActive(false);
        failPanel.gameObject.SetActive(false);
        hitCarSprite.SetActive(false);
        startFlag.SetActive(false);
        hudPanel.SetActive(false);
        introPanel.SetActive(true);
        tutorialPanel.SetActive(false);
        freeCameraTut.SetActive(false);
    }

    public void skipIntro()
    {
        CustomUnitySingleton<ParkingManager>.Instance.cinematicComplete();
    }

    public void startTutorial()
    {
        introPanel.SetActive(false);
        tutorialPanel.SetActive(true);
    }

    public void startTimer()
    {
        introPanel.SetActive(false);
        startFlag.SetActive(true);
    }

    public void startFlagComplete()
    {
        startFlag.SetActive(false);
        hudPanel.SetActive(true);
        CustomUnitySingleton<ParkingManager>.Instance.startGame();
    }

    // Update is called once per frame
    void Update()
    {
        // A levelTime of 75.5 shows 01, 15 and 50.
        float time = CustomUnitySingleton<ParkingManager>.Instance.levelTime;

        timeLabel[0].text = string.Format("{0:00}", (int)(time / 60));
        timeLabel[1].text = string.Format("{0:00}", (int)(time % 60));
        timeLabel[2].text = string.Format("{0:00}", (int)((time * 100) % 100));

    }

    public void lifeLost(int lifeIconIndex)
    {
        if (lifeIconIndex < lifeHolder.Length)
        {
            // Hides the life icon at that index; indices at or past the end of lifeHolder are
            // ignored.
            lifeHolder[lifeIconIndex++].SetActive(false);
        }
    }

    public void hitCar()
    {
        hitCarSprite.SetActive(true);
        CustomSingleton<TweenManger>.Instance.playForward("CarHitStart");
    }

    public void completeHitCar()
    {
        hitCarSprite.SetActive(false);
    }

    public void lostGame()
    {
        failPanel.gameObject.SetActive(true);
        CustomSingleton<TweenManger>.Instance.playForward("FailPanelShow");
    }

    public void winGame()
    {
        // The remaining health is passed to levelComplete before either panel opens.
        CustomSingleton<DataManager>.Instance.levelComplete(CustomUnitySingleton<ParkingManager>.Instance.health);
        // Zero-based pack 2, level 11 gets the end panel instead of the complete panel.
        if (CustomSingleton<DataManager>.Instance.currentPack == 2 && CustomSingleton<DataManager>.Instance.currentLevel == 11)
        {
            endPanel.SetActive(true);
            CustomSingleton<TweenManger>.Instance.playForward("EndPanelShow");
        }
        else
        {
            completePanel.SetActive(true);
            CustomSingleton<TweenManger>.Instance.playForward("CompletePanelShow");
        }

    }

    #region click

    public void pauseClick()
    {
        // Pausing only works from the Game state; PausePanel sets it back to Game on resume.
        if (CustomUnitySingleton<ParkingManager>.Instance.currentState == ParkingManager.ParkingState.Game)
        {
            CustomUnitySingleton<ParkingManager>.Instance.currentState = ParkingManager.ParkingState.Pause;
            pausePanel.setActive();
        }
    }

    public void inputSetting(bool value)
    {
        // Turning off the UI camera blocks touch and click input on this UI.
        uiCamera.enabled = value;
    }

    public void skipAdsClick()
    {
        CustomUnitySingletonPersistent<StoreManager>.Instance.BuyRemoveAds(() =>
        {
            
        });
    }

    public void skipLevelClick()
    {

        // On a successful purchase the level is completed with 1 in place of health, the next
        // level is chosen, an interstitial may show and level select loads; the failure callback
        // does nothing.
        CustomUnitySingletonPersistent<StoreManager>.Instance.BuySkipLevel(CustomSingleton<DataManager>.Instance.currentPack, CustomSingleton<DataManager>.Instance.currentLevel, () => 
        {
            CustomSingleton<DataManager>.Instance.levelComplete(1);
            CustomSingleton<DataManager>.Instance.setNextLevel();
            
            if (CustomSingleton<DataManager>.Instance.persistentObject.allowAds && !Application.isWebPlayer)
            {
                CustomUnitySingletonPersistent<AdMobCustomManager>.Instance.ShowInterstitialAd();
            }
            
            CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("LevelSelect");
        }, () => {
        });
    }

    public void nextClick()
    {
        CustomSingleton<DataManager>.Instance.setNextLevel();
        
        // Interstitials show only when ads are allowed and the build is not a web player.
        if (CustomSingleton<DataManager>.Instance.persistentObject.allowAds && !Application.isWebPlayer)
        {
            CustomUnitySingletonPersistent<AdMobCustomManager>.Instance.ShowInterstitialAd();
        }
        
        
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("LevelSelect");
    }

    public void garageClick()
    {
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("Garage");
    }

    public void restartClick()
    {
        // Marks skipIntro in persistent data before reloading; currentMap 1 reloads "Map_2_1".
        CustomSingleton<DataManager>.Instance.persistentObject.skipIntro = true;
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("Map_" + (CustomSingleton<DataManager>.Instance.currentMap+1)+"_1");
    }

    public void settingsClick()
    {
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("Settings");
    }

    public void zoomInClick()
    {
        // Zoom requests are dropped while the camera is animating.
        if (!CustomUnitySingleton<CameraManager>.Instance.isAnimating)
        {
            CustomUnitySingleton<CameraManager>.Instance.zoomIn();
        }
    }

    public void zoomOutClick()
    {
        if (!CustomUnitySingleton<CameraManager>.Instance.isAnimating)
        {
            CustomUnitySingleton<CameraManager>.Instance.zoomOut();
        }
    }

    public void cameraChange()
    {
        if (!CustomUnitySingleton<CameraManager>.Instance.isAnimating)
        {
            // The choice is saved at once, but the camera type itself only switches during the
            // Game state.
            CustomSingleton<DataManager>.Instance.persistentObject.cameraType = cameraButton.value;
            CustomSingleton<DataManager>.Instance.saveProgress(true);

            if (CustomUnitySingleton<ParkingManager>.Instance.currentState == ParkingManager.ParkingState.Game)
            {
                CustomUnitySingleton<CameraManager>.Instance.type = CustomSingleton<DataManager>.Instance.persistentObject.cameraType ? CameraManager.GameCameraType.free : CameraManager.GameCameraType.follow;
            }

            if (CustomUnitySingleton<CameraManager>.Instance.type == CameraManager.GameCameraType.free && showCameraTutorial)
            {
                freeCameraTut.SetActive(true);
                showCameraTutorial = false;
            }
        }
        else
        {
            // While the camera animates, the toggle is flipped back so it keeps matching the
            // unchanged setting.
            cameraButton.value = !cameraButton.value;
        }
    }

    public void clickMenu()
    {
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("LevelSelect");
    }
    #endregion
}
