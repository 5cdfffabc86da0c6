/*
 * Gives each ScriptableObject type T one shared instance, created with CreateInstance in the
 * static constructor before Instance is first read.
 */
using UnityEngine;

public abstract class CustomSingleton<T> : ScriptableObject where T : ScriptableObject
{
	protected static readonly T _instance;

	public static T Instance
	{
		get
		{
			return CustomSingleton<T>._instance;
		}
	}

	static CustomSingleton()
	{
		CustomSingleton<T>._instance = ScriptableObject.CreateInstance<T>();
	}
}
