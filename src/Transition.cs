/*
 * Runs a scene change behind a transition overlay. loadScene starts the intro tweens and a
 * coroutine that waits briefly, loads the scene asynchronously, and waits until the load has
 * finished and endFirstTransition has been called. It then plays the outro, destroys itself,
 * unlocks TransitionManager and invokes its end callback once.
 */
using UnityEngine;
using System.Collections;

public class Transition : MonoBehaviour {
	
	private string _sceneName;
	public UISpriteAnimation loadingBar;
	
	private bool isFirstTransitionDone = false;
	
	void Start() {
		// Kept alive across the load so the coroutine can finish after the scene change.
		DontDestroyOnLoad(this);
	}
	
	public void loadScene(string sceneName) {
		_sceneName = sceneName;
		TweenManger.Instance.playForward ("StartTransition");
		TweenManger.Instance.playForward ("StartLoading");
		if(_sceneName != null)
			StartCoroutine(LoadScene ());
	}
	
	
	IEnumerator LoadScene(){
		yield return new WaitForSeconds(0.5f);
		AsyncOperation async = Application.LoadLevelAsync(_sceneName);
		while (!async.isDone || !isFirstTransitionDone) {
			yield return null;
		}
		loadingBar.loop = false;
		yield return new WaitForSeconds (0.1f);
		TweenManger.Instance.playForward ("EndTransition");
		TweenManger.Instance.playReverse ("StartLoading");

		yield return new WaitForSeconds (0.8f);
		
		Destroy (gameObject);
		TransitionManager.Instance.isLocked = false;
		
		if(TransitionManager.Instance.endCallback != null) {
			TransitionManager.Instance.endCallback.Invoke();
			TransitionManager.Instance.endCallback = null;
		}
	}

	public void endFirstTransition() {
		isFirstTransitionDone = true;
	}

}
