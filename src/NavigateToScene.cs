/*
 * On click, asks the persistent TransitionManager to open sceneName unless this component is
 * disabled.
 */
using UnityEngine;

public class NavigateToScene : MonoBehaviour
{
	public string sceneName;
	
	private void OnClick()
	{
		if (enabled)
		{
			CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene(sceneName, null);
		}
	}
}
