/*
 * Lets the player drag this panel vertically. A touch that begins on the panel starts a hold. The
 * panel then follows that finger's y, keeping the grab offset and staying within 0 to 1, until the
 * finger lifts.
 */
using UnityEngine;

public class St013SlidePanel : MonoBehaviour
{
    TouchManager mTouchManager;

    Transform mTransform;

    int mFingerId;
    bool mIsHold;

    float mDiff;

    bool mWasPlayedSe;

    void Start ()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;
    }
	
	void Update ()
    {
        if(mIsHold == false)
        {
            // mFingerId is an out parameter, so each idle call overwrites it; its value is kept
            // only once a hold starts.
            if(mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId))
            {
                if (mTouchManager.IsTouched(mTransform))
                {
                    // Storing the offset stops the panel jumping to the finger. A touch at y 0.8
                    // on a panel at 0.5 gives an offset of 0.3, so moving the finger to 1.1 puts
                    // the panel at 0.8.
                    mDiff = s2w(mTouchManager.TouchPosition(mFingerId)).y - mTransform.localPosition.y;
                    mIsHold = true;
                }
            }
        }

        if(mIsHold == true)
        {
            if(mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId))
            {
                mFingerId = -1;
                mIsHold = false;
                mWasPlayedSe = false;
            }
            else
            {
                // The drag sound plays once per hold; releasing the finger re-arms it.
                if (mWasPlayedSe == false)
                {
                    mWasPlayedSe = true;
                    SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(18);
                }

                Vector3 movePos = mTransform.localPosition;

                movePos.y = s2w(mTouchManager.TouchPosition(mFingerId)).y - mDiff;
                movePos.y = Mathf.Clamp(movePos.y, 0, 1);

                mTransform.localPosition = movePos;
            }
        }
	}

    Vector3 s2w(Vector3 iScreenPoint)
    {
        return Camera.main.ScreenToWorldPoint(iScreenPoint);
    }
}
