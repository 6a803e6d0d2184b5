/*
 * Keeps this sprite invisible until it is tapped, then raises its alpha by 0.024 each frame,
 * clamped at 1, so it is fully opaque after 42 frames; once started, the fade never reverses.
 */
using UnityEngine;

public class St050Hint : MonoBehaviour
{
    private TouchManager mTouchManager = null;
    private Transform mTransform = null;
    private SpriteRenderer mRenderer = null;
    private bool mWasFadeIn = false;


    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;
        mRenderer = mTransform.GetComponent< SpriteRenderer >();
        var color = mRenderer.color;
        color.a = 0f;
        mRenderer.color = color;       
    }


    void Update()
    {
        if( !mWasFadeIn && mTouchManager.IsTapped( mTransform ) ) {
            mWasFadeIn = true;
        }
        if( mWasFadeIn ) {
            var color = mRenderer.color;
            color.a += 0.024f;
            color.a = Mathf.Clamp( color.a, 0f, 1f );
            mRenderer.color = color;
        }
    }
}
