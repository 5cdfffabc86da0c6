/*
 * Persistent singleton that starts scene changes by spawning transitionPrefab and asking its
 * Transition component to load the target scene. Each navigation also advances MobileManager's
 * rate-prompt counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager>
{
	public GameObject transitionPrefab;

	private Transition _transition;

	internal bool isLocked = false;

	internal System.Action endCallback;

	void Start()
	{
	}

	public void navigateToScene(string sceneName, Dictionary<string, object> sceneParams = null)
	{
		// Only this method touches isLocked here; while it stays true, every later call returns at
		// once.
		if (isLocked)
			return;
		
		isLocked = true;

		CustomUnitySingletonPersistent<MobileManager>.Instance.rateThisApp ();

		_transition = ((GameObject)Instantiate(transitionPrefab)).GetComponent<Transition>();
		_transition.loadScene (sceneName);
	}
}
