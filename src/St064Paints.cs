/*
 * Follows one held touch by finger id from its start to its end, playing a scrubbing sound as the
 * drag goes on. While the selected item is _useItemId, the paint under the finger on layer 20
 * fades in proportion to how far the finger moved since the last frame.
 */
using UnityEngine;

public class St064Paints : MonoBehaviour 
{
	// Local value *****************************************************
	public St064Paint[] _paints;
	public Transform _paintsParent;
	public string _useItemId = "item009";

	Sc03Main mSceneCtrl;
	TouchManager mTouchManager;

	Vector2 mPrevPos;
	Vector2 mCurPos;
	Vector2 mDeltaMovement;

	int mFingerId;
	Transform mTapped;
	bool mIsHold;

	float mPrevMovement;
	float mCurMovement;
	float mMovement;

	//SE再生用の移動量カウンタ
	float mPlaySeCnt;

	// unity method ****************************************************
	void Start()
	{
		mSceneCtrl = FindObjectOfType<Sc03Main>();
		mTouchManager =  SingletonMonoBehaviour<TouchManager>.GetInstance();
		// Replaces any inspector list with the St064Paint components under _paintsParent.
		_paints = _paintsParent.GetComponentsInChildren<St064Paint>();
	}

	void Update()
	{
		if (!mIsHold && mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId))
		{
			mIsHold = true;
			mPrevPos = mTouchManager.TouchPosition(mFingerId);
			mCurPos = mPrevPos;
			mDeltaMovement = Vector2.zero;
			mPrevMovement = 0;
			mCurMovement = 0;
			mPlaySeCnt = 16;
			mMovement = 0;
		}

		if (!mIsHold) return;

		//タッチ終了時にフラグを落とす
		if (mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId))
		{
			mIsHold = false;
			return;
		}

		mCurPos = mTouchManager.TouchPosition(mFingerId);
		mDeltaMovement = mCurPos - mPrevPos;

		mMovement = mTouchManager.Movement().magnitude;
		mCurMovement = mMovement;
		// Adds the change in Movement()'s magnitude; starting from 16, the first sound needs a
		// rise of more than 16 and each later one a further 32.
		mPlaySeCnt += mCurMovement - mPrevMovement;
		if (mPlaySeCnt > 32)
		{
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(42);
			mPlaySeCnt = 0;
		}

		var selectItem = mSceneCtrl.getSelectItem();
		if (selectItem != null && selectItem.StringID == _useItemId)
		{
			for (var i = 0; i < _paints.Length; ++i)
			{
				if (mTouchManager.IsTouched(_paints[i].transform, Camera.main, mFingerId, 1 << 20))
				{
					// A 100-unit move in one frame removes 0.08 alpha, and only the first paint
					// hit is faded.
					_paints[i].clearning(mDeltaMovement.magnitude * 0.0008f);
					break;
				}
			}
		}

		mPrevPos = mCurPos;
		mPrevMovement = mCurMovement;
	}
}
