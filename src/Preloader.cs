/*
 * When endAnimation is called, asks TransitionManager to load the Titlescreen scene.
 */
using UnityEngine;

public class Preloader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void endAnimation()
    {
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("Titlescreen");
    }
}
