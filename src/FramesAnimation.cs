/*
 * Flips a UITexture through a texture list at a fixed interval, forward or backward, and either
 * wraps around or stops at the end. playForward, playReverse and stop set the direction and active
 * flag that Update acts on.
 */
using UnityEngine;

public class FramesAnimation : MonoBehaviour {

    // Animation settings
    public Texture[] textures;

    // Animation time between frames
    public float delay = 1f;

    // Should the animation wrap back to the beginning when it reaches the end?
    public bool loop = true;

    // Target sprite
    UITexture target;

    float mDelta = 0f;
    int mIndex = 0;
    /// <summary>
    /// 1 steps forward, -1 backward and 0 halts; Start sets it to 1.
    /// </summary>
    int direction = 0;
    bool mActive = true;

    void Start ()
    {
        target = GetComponent<UITexture>();
        playForward();
    }

	// Update is called once per frame
    void Update()
    {
        if (mActive && textures.Length > 1 && direction != 0)
        {
            // RealTime.deltaTime is used so the animation ignores the game's time scale.
            mDelta += RealTime.deltaTime;
            if (delay <= mDelta)
            {
                // Keeping the leftover time holds the rate steady; a delay of 0 or less advances
                // one frame on every Update.
                mDelta = (delay > 0f) ? mDelta - delay : 0f;
                mIndex += direction;

                if (mIndex >= textures.Length || mIndex < 0)
                {
                    if (loop)
                    {
                        // With 3 textures, stepping forward from 2 wraps to 0 and stepping
                        // backward from 0 wraps to 2.
                        mIndex = (mIndex < 0) ? textures.Length-1 : 0;
                    }
                    else
                    {
                        mActive = false;
                    }
                }
                // Without looping, the clamp pulls the index back so the end frame stays shown
                // when playback stops.
                mIndex = Mathf.Clamp(mIndex, 0, textures.Length - 1);
                target.mainTexture = textures[mIndex];
            }
        }
	}

    public void playForward () {
        direction = 1;
        mActive = true;
    }
    public void playReverse()
    {
        direction = -1;
        mActive = true;
    }
    public void stop()
    {
        direction = 0;
        mActive = false;
    }
}
