/*
 * Lets one finger drag this ball. Once released, the ball falls and drifts along the last drag
 * motion until its bottom sensor touches something, and it is hidden when it leaves the viewport.
 * The first touch that begins on the ball is captured by finger id and followed until that finger
 * ends. The bottom St043BallCollider's contact count decides whether the ball falls. Leaving the
 * screen scores the ball against St043Signal's red light, may bring balls back through
 * St043FlickBalls.add, and flips the signal.
 */
using UnityEngine;

public class St043Ball : MonoBehaviour {
    private TouchManager mTouchManager;
    private Transform mTransform;
    public St043BallCollider _collTop;
    public St043BallCollider _collBottom;

    public bool _isRed;
    public St043Signal _signal;
    public St043FlickBalls _flickBalls;

    /// <summary>
    /// Position at Start; only its z is reused, to keep the dragged ball at its original depth.
    /// </summary>
    private Vector3 mDefPos;

    private bool mIsHold;
    /// <summary>
    /// Flick strength: 1% of the last frame's screen-space touch delta length, decayed by 0.96 each
    /// frame and zeroed when the ball leaves the screen.
    /// </summary>
    private float mAccelate;
    private Vector3 mFlicDir;
    private Vector3 mDiff;
    private int mFingerId;

    private Vector3 mPrevPos;
    private Vector3 mCurPos;

    // Use this for initialization
    void Start () {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

        mTransform = transform;
        mDefPos = mTransform.position;
    }
	
	// Update is called once per frame
	void Update () {
        if(!mIsHold && mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) && mTouchManager.IsTouched(mTransform,Camera.main, mFingerId)) {
            mIsHold = true;
            // Offset between the touch's world point and the ball centre, kept so the ball does
            // not jump onto the finger when grabbed.
            mDiff = s2w(mTouchManager.TouchPosition(mFingerId)) - mTransform.position;
            mPrevPos = mTouchManager.TouchPosition(mFingerId);
        }

        if(mIsHold) {
            if(mTouchManager.EqualPhase(TouchPhase.Ended,mFingerId)) {
                mIsHold = false;
            } else {
                mCurPos = mTouchManager.TouchPosition(mFingerId);
                Vector3 _pos = mTransform.position;
                _pos = s2w(mTouchManager.TouchPosition(mFingerId)) - mDiff;
                _pos.z = mDefPos.z;
                mTransform.position = _pos;

                // Only the latest frame's delta is kept, so the flick follows the final movement
                // before release; it is not cleared afterwards, only its strength decays.
                mFlicDir = mCurPos - mPrevPos;

                mAccelate = mFlicDir.magnitude * 0.01f;
                mPrevPos = mCurPos;
            }
        }

        // While free and not resting, the ball moves down 0.1 units per frame plus the last delta
        // times mAccelate*0.01; for example a 50-pixel delta gives mAccelate 0.5 and a push of
        // length 0.25 that shrinks as mAccelate decays.
        if(_collBottom._stayCnt==0&&!mIsHold)
            mTransform.position -= (Vector3.up * 0.1f + -mFlicDir * mAccelate * 0.01f);
        mAccelate *= 0.96f;

        checkOutOfScreen();
    }

    private void checkOutOfScreen() {
        Vector3 _pos = mTransform.position;

        // Viewport coordinates outside the open interval 0 to 1 on either axis count as
        // off-screen; z is not checked.
        if(w2v(_pos).x<=0 || w2v(_pos).x>=1f || w2v(_pos).y<=0 || w2v(_pos).y>=1f) {
            gameObject.SetActive(false);

            // A ball flicked off while its colour differs from the red light's state is a mistake:
            // up to two balls come back.
            if(_signal._sigRed.activeSelf != _isRed) {
                _flickBalls.add();
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ERROR);
            } else {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(36);
            }
            _signal.change();

            // Flick strength, contacts and hold state are wiped so a ball reactivated by spawn
            // starts with no leftover state.
            mAccelate = 0;

            _collTop.clear();
            _collBottom.clear();
            mIsHold = false;
        }
    }

    private Vector3 s2w(Vector3 iScreenPoint) {
        return Camera.main.ScreenToWorldPoint(iScreenPoint);
    }

    private Vector3 w2v(Vector3 iWorldPoint) {
        return Camera.main.WorldToViewportPoint(iWorldPoint);
    }
}
