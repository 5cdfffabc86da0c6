using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays an animation by switching the sprite through the atlas sprites that share a prefix
/// </summary>
[RequireComponent(typeof(UISprite))]
public class CustomSpriteAnimation : MonoBehaviour
{
	

	/// <summary>
	/// Receives the onComplete message each time the animation reaches an end, including when it
	/// loops.
	/// </summary>
	public GameObject	mGameObject;
	
	public string		onComplete;
	
	private UISprite mSprite;
	
	private float mDelta = 0f;
	
	private int mIndex = 0;
	
	private UIButton buttonComponent;
	/// <summary>
	/// Number of seconds to delay before advancing to the next frame.
	/// </summary>
	public float delay = 1f;
	
	/// <summary>
	/// Sprite list prefix to use in sprite animation
	/// </summary>
	public string mPrefix = string.Empty;
	
	/// <summary>
	/// Whether the animation will loop.
	/// </summary>	
	public bool mLoop = true;
	
	/// <summary>
	/// Movie direction
	/// </summary>
	public int direction;
	
	private bool mActive = true;
	
	private List<string>	mSpriteNames = new List<string>();
	
	/// <summary>
	/// Number of frames in the animation
	/// </summary>
	public int frames { get { return mSpriteNames.Count; } }
	
	/// <summary>
	/// Delay between frames of animation
	/// </summary>
	public float mDelay { get { return delay; } set { delay = value; } }
	
	/// <summary>
	/// Texture list from atlas to animate (must be in the right order)
	/// </summary>
	public string namePrefix
	{
		get
		{
			return mPrefix;
		}
		set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}
	
	/// <summary>
	/// Loop setting
	/// </summary>
	public bool loop { get { return mLoop; } set { mLoop = value; } }
	
	/// <summary>
	/// Animation playing status
	/// </summary>
	public bool isPlaying { get { return mActive; } }
	
	void Start ()
	{
		
		RebuildSpriteList();
		
		buttonComponent = gameObject.GetComponent<UIButton>();
	}
	
	
	void Update ()
	{
		// Runs only with at least two frames and a nonzero direction.
		if (mActive && mSpriteNames.Count > 1 && direction != 0)
		{
			// Uses the NGUI real-time delta, not the scaled frame time.
			mDelta+=RealTime.deltaTime;
			if (delay <= mDelta)
			{
				
				
				// The leftover time carries over so frame timing does not drift. With a delay of 0
				// it advances one frame per Update.
				mDelta = (delay > 0f) ? mDelta-delay : 0f;
				
				mIndex+=direction;
				
				if (mIndex >= mSpriteNames.Count || mIndex<0)
				{
					
					if (loop)
					{
						mIndex = (mIndex<0) ? mSpriteNames.Count-1 : 0;
					}
					else
					{
						mActive = false;
						
						
					}
					
					if (mGameObject!=null && onComplete!=null)
						mGameObject.SendMessage(onComplete);
				}
				
				
				
				// Keeps a non-looping index in range after it runs past either end.
				mIndex = Mathf.Clamp(mIndex, 0, mSpriteNames.Count - 1);
				
				
				
				mSprite.spriteName = mSpriteNames[mIndex];
				
				
				
				// Keeps the button's normal sprite in sync so its state changes show the current
				// frame.
				if (buttonComponent != null)
					buttonComponent.normalSprite = mSpriteNames[mIndex];
				
				mSprite.MakePixelPerfect();
				
				
				
				
				
				
			}
		}
	}
	
	/// <summary>
	/// Play forward
	/// </summary>
	public void playForward ()
	{
		direction = 1;
		mActive = true;
	}
	
	/// <summary>
	/// Play reverse
	/// </summary>
	public void playReverse ()
	{
		
		direction = -1;
		mActive = true;
	}
	
	/// <summary>
	/// Stop movie
	/// </summary>
	public void stop ()
	{
		direction = 0;
		mActive = false;
	}
	
	/// <summary>
	/// Collects every atlas sprite whose name starts with the prefix, or all sprites when the
	/// prefix is empty.
	/// </summary>
	void RebuildSpriteList ()
	{
		if (mSprite == null)	mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> sprites = mSprite.atlas.spriteList;
			
			for (int i = 0, imax = sprites.Count; i < imax; ++i)
			{
				UISpriteData sprite = sprites[i];
				
				if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
				{
					mSpriteNames.Add(sprite.name);
				}
			}
			
			// Sorted by name, so frame numbers need zero padding: "run10" sorts before "run2".
			mSpriteNames.Sort();
		}
	}
	
	/// <summary>
	/// Bring animation back to starting point
	/// </summary>
	public void Reset ()
	{
		// Shows frame 0 and resumes, keeping the current direction.
		mActive = true;
		mIndex = 0;
		
		if (mSprite != null && mSpriteNames.Count > 0)
		{
			mSprite.spriteName = mSpriteNames[mIndex];
			mSprite.MakePixelPerfect();
		}
	}
}
