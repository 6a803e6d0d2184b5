/*
 * Makes a vertical lever that can be dragged between local y -0.58 and 0.58 and rises by 0.2 per
 * frame when released. _movement exposes its position as 0 at the bottom and 1 at the top. A sound
 * plays each time the lever reaches the bottom after being armed.
 */
using UnityEngine;

/// <summary>
/// レバーのパズライクしたらシャッターを上げられるギミック
/// </summary>
public class St059Lever : MonoBehaviour
{
    private TouchManager mTouchManager = null;
    private Transform mTransform = null;

    private int mFingerId = -1;
    private bool mIsHold = false;
    private float mDiff = 0f;
    private bool isLeverSE = true;


    /// <summary>
    /// スーパーが動かすための値。
    /// </summary>
    /// <value>The movement.</value>
    public float _movement
    {
        // Linear map of y: -0.58 gives 0, 0 gives 0.5, and 0.58 gives 1.
        get{ return 0.5f / 0.58f * ( mTransform.localPosition.y + 0.58f ); }
    }


    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;
    }


    void Update()
    {
        if( !mIsHold ) {
            if( mTouchManager.EqualPhase( TouchPhase.Began, out mFingerId ) && mTouchManager.IsTouched( mTransform, Camera.main, mFingerId ) ) {
                // Stores the finger-to-lever offset so the lever keeps its grab point instead of
                // jumping its centre to the finger.
                mDiff = s2w( mTouchManager.TouchPosition( mFingerId ) ).y - mTransform.localPosition.y;
                mIsHold = true;
                isLeverSE = true;
            } else {
                Vector3 pos = mTransform.localPosition;
                // While unheld, the lever rises 0.2 per frame, so from the bottom it reaches the
                // top in 6 frames.
                pos.y += 0.2f;
                pos.y = Mathf.Clamp( pos.y, -0.58f, 0.58f );
                mTransform.localPosition = pos;
            }
        }

        if( mIsHold ) {
            if( mTouchManager.EqualPhase( TouchPhase.Ended, mFingerId ) ) {
                mFingerId = -1;
                mIsHold = false;
            } else {
                Vector3 pos = mTransform.localPosition;
                pos.y = s2w( mTouchManager.TouchPosition( mFingerId ) ).y - mDiff;
                pos.y = Mathf.Clamp( pos.y, -0.58f, 0.58f );
                mTransform.localPosition = pos;
            }
            if( mTransform.localPosition.y > 0f ) {
                isLeverSE = true;
            }
        }
        // An exact comparison works because the clamp sets y to exactly -0.58. isLeverSE is
        // rearmed on each grab or once the held lever is above 0, which keeps the sound to one
        // play per descent.
        if (mTransform.localPosition.y == -0.58f && isLeverSE == true) {
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.SENKO); //シャッター降りた
            isLeverSE = false;
        }
    }


    private Vector3 s2w( Vector3 iScreenPoint )
    {
        return Camera.main.ScreenToWorldPoint( iScreenPoint );
    }
}
