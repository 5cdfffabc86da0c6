/*
 * Binds the settings controls to the managers. Start copies the current music and sound volumes
 * and the analytics state into the controls, and the public handlers write changes back.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public UICustomKnob soundSlider;
	public UICustomKnob musicSlider;
	public UIToggle analyticsCheck;
	// Use this for initialization
	
	void Start () {
		musicSlider.value = SoundManager.Instance.musicVolume;
		soundSlider.value = SoundManager.Instance.soundVolume;
		
		// If the analytics object is null, the checkbox keeps its default value.
		if(AnalyticsManager.gua != null) {
			analyticsCheck.value = !AnalyticsManager.gua.analyticsDisabled;
		}

	}

	public void updateMusic(UICustomKnob knob) {
		SoundManager.Instance.musicVolume = knob.value;
	}
	public void updateSound(UICustomKnob knob) {
		SoundManager.Instance.soundVolume = knob.value;
	}
	
	public void resetProgress() {
		DataManager.Instance.resetProgress();
	}
	
	public void resetTransactions() {
		Unibiller.restoreTransactions();
	}
	
	public void disableAnalytics() {
		// A checked box means analytics is on, so the opt-out flag is its negation.
		AnalyticsManager.setPlayerPref_disableAnalyticsByUserOptOut(!analyticsCheck.value);
	}
}
