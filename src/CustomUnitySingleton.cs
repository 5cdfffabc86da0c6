/*
 * Instance lazily resolves one component of type T: it reuses a cached one, otherwise finds one in
 * the scene, otherwise adds T to a new GameObject.
 */
using System;
using UnityEngine;

public class CustomUnitySingleton<T> : MonoBehaviour where T : Component
{
	protected static T _instance;

	public static T Instance
	{
		get
		{
			if (CustomUnitySingleton<T>._instance == null)
			{
				CustomUnitySingleton<T>._instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
				if (CustomUnitySingleton<T>._instance == null)
				{
					GameObject gameObject = new GameObject();
					CustomUnitySingleton<T>._instance = gameObject.AddComponent<T>();
				}
			}
			return CustomUnitySingleton<T>._instance;
		}
	}

	private void OnDestroy()
	{
		// Clearing the cache makes the next Instance read search or create again instead of
		// returning a destroyed component.
		CustomUnitySingleton<T>._instance = null;
	}
}
