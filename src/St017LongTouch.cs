/*
 * Opens a cover after it is held for two seconds. While a finger that began on the cover stays on
 * it, the hold time grows and lamps light in turn with a sound. Letting go or sliding off earlier
 * turns the lamps off and ends the hold. After two seconds or more, the cover is hidden and the
 * lever shown for good.
 */
using UnityEngine;

public class St017LongTouch : MonoBehaviour
{
    public Transform _cover;
    public GameObject _lever;

    TouchManager mTouchManager;

    float mHoldTime;
    bool mIsHold;
    bool mWasOpen;

    int mFingerId;

    public GameObject[] _lamps = new GameObject[3];

	void Start ()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        for(int i=0;i<_lamps.Length;++i)
        {
            _lamps[i].SetActive(false);
        }

        _cover.gameObject.SetActive(true);
        _lever.SetActive(false);
    }
	
	void Update ()
    {
        if(mWasOpen == false)
        {
            if(mIsHold == false)
            {
                if(mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId))
                {
                    if (mTouchManager.IsTouched(_cover))
                    {
                        mIsHold = true;
                        mHoldTime = 0;
                    }
                }
            }

            if(mIsHold == true)
            {
                // Release is tested before time is added. Opening therefore needs one frame where
                // two seconds are already counted, followed by a frame with the release.
                if(mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId) || mTouchManager.IsTouched(_cover) == false)
                {
                    if(mHoldTime >= 2)
                    {
                        mWasOpen = true;
                        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(21);
                        _cover.gameObject.SetActive(false);
                        _lever.SetActive(true);
                    }
                    else
                    {
                        for(int i=0; i<_lamps.Length; ++i)
                        {
                            _lamps[i].SetActive(false);
                        }
                        mIsHold = false;
                    }
                }
                else
                {
                    mHoldTime += Time.deltaTime;
                    for(int i=0; i<_lamps.Length; ++i)
                    {
                        // Lamp i lights at i seconds: lamp 0 on the first held frame, lamp 1 at 1
                        // s and lamp 2 at 2 s. The sound plays only when a lamp switches on.
                        if(mHoldTime >= i)
                        {
                            if(_lamps[i].activeSelf == false)
                            {
                                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(20);
                            }
                            _lamps[i].SetActive(true);
                        }
                        else
                        {
                            _lamps[i].SetActive(false);
                        }
                    }
                }
            }
        }
	}
}
