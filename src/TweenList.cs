/*
 * At Awake, fills each configured group with the UITweener components of its listed objects whose
 * tweenGroup matches the group's number, then registers the group with the TweenManger singleton.
 * OnDestroy unregisters every group.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TweenList : MonoBehaviour
{
	public CustomNguiTween[] localTweens;
	
	void Awake()
	{
		foreach(CustomNguiTween tweenGroup in localTweens)
		{
			foreach(GameObject tweenObject in tweenGroup.tweens)
			{
				UITweener[] tweeners = tweenObject.GetComponents<UITweener>();
				foreach(UITweener t in tweeners)
				{
					// An object with a single tweener contributes it whatever its group number.
					if(t.tweenGroup == tweenGroup.tweenGroup || tweeners.Length == 1)
					{
						tweenGroup.listTween.Add(t);
					}
				}
			}
			
			CustomSingleton<TweenManger>.Instance.addTween(tweenGroup);
		}
	}
	
	void OnDestroy()
	{
		foreach(CustomNguiTween tweenGroup in localTweens)
		{
			CustomSingleton<TweenManger>.Instance.removeTween(tweenGroup);
		}
	}
	
	[Serializable]
	public class CustomNguiTween
	{
		public string name;
		public GameObject[] tweens;
		
		public int tweenGroup;
		
		[HideInInspector]
		public List<UITweener> listTween = new List<UITweener>();
	}
}
