/*
 * Plays the named clip through AudioController when OnClick is called, but only when trigger is
 * set to OnClick.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease
	}

	public ButtonSound.Trigger trigger;

	public string audioClip = "Click";

	public void Start()
	{
	}

	private void OnClick()
	{
		// Does nothing while the component is disabled or when no AudioController instance exists.
		if (base.enabled && this.trigger == ButtonSound.Trigger.OnClick && SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
		{
			AudioController.Play(this.audioClip);
		}
	}
}
