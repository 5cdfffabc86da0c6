/*
 * Scrolls the sibling UIScrollView by speed on each call, positive for scrollUp and negative for
 * scrollDown; Start must run first to cache the view.
 */
using UnityEngine;

public class ScrollControl : MonoBehaviour
{
	private UIScrollView uiScroll;
	
	public float speed = 1.0f;

	// Use this for initialization
	void Start ()
	{
		uiScroll = gameObject.GetComponent<UIScrollView>();
	}
	
	public void scrollUp()
	{
		uiScroll.Scroll(this.speed);
	}
	
	public void scrollDown()
	{
		uiScroll.Scroll(-this.speed);
	}
}
