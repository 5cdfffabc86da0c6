/*
 * Registry of named NGUI tween groups. Each CustomNguiTween registers under its name, and the play
 * and continue methods drive every UITweener in the named group. Unknown names are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class TweenManger : CustomSingleton<TweenManger> {

	Dictionary<string, TweenList.CustomNguiTween> tweens = new Dictionary<string, TweenList.CustomNguiTween>();

	void Start () {
	
	}
	
	public void addTween(TweenList.CustomNguiTween customTween){
		// Tweens with a null or empty name are never registered, so they cannot be played by name.
		if (!string.IsNullOrEmpty (customTween.name)){
			if(!tweens.ContainsKey(customTween.name)){
				tweens.Add(customTween.name, customTween);
			}
			else{
				// A duplicate name keeps the first registration and only logs an error.
				Debug.LogError("There is another tween with the same name");
			}
		}
	}

	public void removeTween(TweenList.CustomNguiTween customTween){
		if (!string.IsNullOrEmpty (customTween.name) && tweens.ContainsKey (customTween.name)) {
			tweens.Remove(customTween.name);
		}
	}

	public void playForward(string name){
		if (tweens.ContainsKey (name)) {
			Debug.Log("Play " + name + tweens[name].listTween.Count);
			foreach(UITweener uiTweener in tweens[name].listTween){
				// Tweeners whose direction is already Forward restart from the beginning, so the
				// whole animation replays; the others continue from where they are.
				if(uiTweener.direction == AnimationOrTween.Direction.Forward){
					uiTweener.ResetToBeginning();
				}
				uiTweener.PlayForward();
			}
		}
	}

	public void playReverse(string name){
		if (tweens.ContainsKey (name)) {
			foreach(UITweener uiTweener in tweens[name].listTween){
				if(uiTweener.direction == AnimationOrTween.Direction.Reverse){
					uiTweener.ResetToBeginning();
				}
				uiTweener.PlayReverse();
			}
		}
	}

	/// <summary>
	/// Unlike playForward, no tweener is reset, so a half-run tween resumes from its current point.
	/// </summary>
	public void continueForward(string name){
		if (tweens.ContainsKey (name)) {
			foreach(UITweener uiTweener in tweens[name].listTween){
				uiTweener.PlayForward();
			}
		}
	}

	public void continueReverse(string name){
		if (tweens.ContainsKey (name)) {
			foreach(UITweener uiTweener in tweens[name].listTween){
				uiTweener.PlayReverse();
			}
		}
	}
}
