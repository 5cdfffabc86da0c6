/*
 * Keeps one component of type T alive across scene loads. Instance finds one in the scene or
 * creates one hidden and unsaved. Awake marks the object DontDestroyOnLoad, keeps the first
 * instance and immediately destroys the whole GameObject of any later duplicate. Subclasses put
 * their setup in CustomAwake, which runs only for the kept instance.
 */
using System;
using UnityEngine;

public class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : Component
{
	protected static T _instance;

	public static T Instance
	{
		get
		{
			if (CustomUnitySingletonPersistent<T>._instance == null)
			{
				CustomUnitySingletonPersistent<T>._instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
				if (CustomUnitySingletonPersistent<T>._instance == null)
				{
					// HideAndDontSave keeps the created object out of the hierarchy and out of
					// saved scenes.
					CustomUnitySingletonPersistent<T>._instance = new GameObject
					{
						hideFlags = HideFlags.HideAndDontSave
					}.AddComponent<T>();
				}
			}
			return CustomUnitySingletonPersistent<T>._instance;
		}
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// The instance may already be this component, when Instance was read before this Awake.
		if (CustomUnitySingletonPersistent<T>._instance == null || CustomUnitySingletonPersistent<T>._instance == this)
		{
			CustomUnitySingletonPersistent<T>._instance = (this as T);
			this.CustomAwake();
		}
		else
		{
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		}
	}

	protected virtual void CustomAwake()
	{
	}
}
