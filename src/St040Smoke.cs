/*
 * A draggable smoke source: the player slides it along x, it clicks as it moves, and its two
 * sprites pulse in and out after a delay. It reports on once the delay has passed and it sits left
 * of local x 2.75. Start plays sound 34, which the first switch to on fades out.
 */
using UnityEngine;

public class St040Smoke : MonoBehaviour {
	
	[HideInInspector]
	public bool _isOn{
		get{
			// mCnt rises by 2 per frame, so on needs more than 304 frames. The edge tracking lives
			// in this getter, so when several readers call it in one frame, only the first call
			// after the switch sees the rising edge.
			mIsOn = (mTransform.localPosition.x < 2.75f && mCnt > 607.5f);
			if(mIsOn && !mWasOn){
				SingletonMonoBehaviour<SoundManager>.GetInstance().FadeOutSE(34, 0.0024f);
			}
			mWasOn = mIsOn;
			return mIsOn;
		}
	}

	bool mIsOn;
	bool mWasOn;

	public SpriteRenderer	_smoke1;
	public SpriteRenderer	_smoke2;

	private TouchManager		mTouchManager;
	private Transform			mTransform;
	private float				mCnt;
	
	//押されたときの処理
	private int					mFingerId;
	private bool				mIsHold;
	private float				mDiff;
	private float				mPrevMovement;
	private float				mCurMovement;
	private float				mPlaySeCnt;

	void Start () {
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(34, true);
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;

		Color col = _smoke1.color;
		col.a = 0;
		_smoke1.color = col;
		_smoke2.color = col;
	}
	
	void Update () {
		if (!mIsHold){
			if (mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) && 
			    mTouchManager.IsTouched(mTransform, Camera.main, mFingerId, -1)){
				mIsHold			= true;
				mDiff			= s2w(mTouchManager.TouchPosition(mFingerId)).x - mTransform.localPosition.x;
				mPrevMovement	= mTransform.localPosition.x;
				mCurMovement	= mTransform.localPosition.x;
				// Starting at 0.09 means a rightward move of just over 0.01 clicks at once, while
				// a leftward move needs over 0.19.
				mPlaySeCnt		= 0.09f;
			}
		}
		if (mIsHold){
			if (mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId)){
				mIsHold = false;
			}
			else{
				mCurMovement = mTransform.localPosition.x;

				mPlaySeCnt += mCurMovement - mPrevMovement;
				if(Mathf.Abs (mPlaySeCnt) > 0.1f){
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(35);
					mPlaySeCnt = 0;
				}
				Vector3 pos = mTransform.localPosition;
				pos.x = s2w(mTouchManager.TouchPosition(mFingerId)).x - mDiff;
				pos.x = Mathf.Clamp (pos.x, 2.6f, 4.5364f);
				mTransform.localPosition = pos;

				mPrevMovement	= mCurMovement;
			}
		}

		if (mCnt >= 675.0f){
			Color col = _smoke1.color;
			// Alpha follows (1 + sin)/2 with mCnt read as degrees, a 180-frame cycle; at count 675
			// it is about 0.15.
			col.a = (1 + Mathf.Sin(mCnt * Mathf.Deg2Rad)) * 0.5f;
			_smoke1.color = col;
			_smoke2.color = col;
		}
		mCnt += 2.0f;
	}

	private Vector3 s2w(Vector3 iScreenPoint){
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
}
