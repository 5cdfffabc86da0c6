/*
 * Runs the pause overlay. setActive opens it with the main tween and the current volumes, and
 * clickSettings toggles a sound sub-panel. clickResume hides the panels one after another and then
 * returns ParkingManager to the Game state. clickSettings and clickResume turn input off through
 * LevelUIManager, and tween completion callbacks turn it back on, so taps cannot land
 * mid-animation.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {
    public GameObject mainPanel;
    public GameObject soundPanel;

    public UICustomKnob soundKnob;
    public UICustomKnob musicKnob;

    /// <summary>
    /// True while the sound sub-panel is open or opening.
    /// </summary>
    private bool isSettingsEnabled;

    public void setActive()
    {
        gameObject.SetActive(true);
        soundPanel.SetActive(false);
        isSettingsEnabled = false;
        musicKnob.value = CustomUnitySingletonPersistent<SoundManager>.Instance.musicVolume;
        soundKnob.value = CustomUnitySingletonPersistent<SoundManager>.Instance.soundVolume;
        CustomSingleton<TweenManger>.Instance.playForward("MainShow");
    }

    public void clickMenu()
    {
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("LevelSelect");
    }

    public void clickSettings()
    {
        CustomUnitySingleton<LevelUIManager>.Instance.inputSetting(false);
        
        isSettingsEnabled = !isSettingsEnabled;
        if (isSettingsEnabled)
        {
            soundPanel.SetActive(true);
            CustomSingleton<TweenManger>.Instance.playForward("SettingsShow");
        }
        else
        {
            CustomSingleton<TweenManger>.Instance.playForward("SettingsHide");
        }
    }

    public void completeSettingsShow()
    {
        CustomUnitySingleton<LevelUIManager>.Instance.inputSetting(true);
    }

    public void completeSettingsHide()
    {
        soundPanel.SetActive(false);
        // Still true here only on the resume path, so the main panel hides next; after a plain
        // settings toggle-off, input comes back instead.
        if (isSettingsEnabled)
        {
            CustomSingleton<TweenManger>.Instance.playForward("MainHide");
        }
        else
        {
            CustomUnitySingleton<LevelUIManager>.Instance.inputSetting(true);
        }
    }

    public void clickResume()
    {
        CustomUnitySingleton<LevelUIManager>.Instance.inputSetting(false);
        // With settings open, the settings panel hides first and its completion chains to
        // MainHide.
        if (isSettingsEnabled)
        {
            CustomSingleton<TweenManger>.Instance.playForward("SettingsHide");
        }
        else
        {
            CustomSingleton<TweenManger>.Instance.playForward("MainHide");
        }
    }

    public void completeResumeTween()
    {
        CustomUnitySingleton<LevelUIManager>.Instance.inputSetting(true);
        // Play resumes only after the hide tween ends, and then the panel deactivates.
        CustomUnitySingleton<ParkingManager>.Instance.currentState = ParkingManager.ParkingState.Game;
        gameObject.SetActive(false);
    }

    public void updateMusic(UICustomKnob knob)
    {
        // Knob values go straight to SoundManager; setActive reads them back each time the panel
        // opens.
        CustomUnitySingletonPersistent<SoundManager>.Instance.musicVolume = knob.value;
    }

    public void updateSound(UICustomKnob knob)
    {
        CustomUnitySingletonPersistent<SoundManager>.Instance.soundVolume = knob.value;
    }
}
