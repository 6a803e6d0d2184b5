/*
 * Moves this object up and down in local space. Any touch starts a return toward the default
 * height that eases over a counter. After more than 120 frames without a touch, the object creeps
 * upward 0.003 per frame, clamped between its default y and 0. mCnt counts frames for both phases
 * and restarts at 0 on each new touch.
 */
using UnityEngine;

public class St027Fish : MonoBehaviour
{
	private TouchManager			mTouchManager;

	private Transform				mTransform;
	private Vector3					mFrmPos;
	private Vector3					mDefPos;
	private Vector3					mTgtPos;

	private int						mCnt;
	private bool					mIsBack;

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

		mTransform = transform;
		mDefPos = mTransform.localPosition;
		mTgtPos = Vector3.zero;
	}

	private void Update()
	{
		if(!mIsBack)
		{
			// This is checked only when no return is running, so touches during a return do not
			// restart it.
			if(mTouchManager.TouchCount() != 0)
			{
				mIsBack = true;
				mFrmPos = mTransform.localPosition;
				mCnt = 0;
			}
			else
			{
				if(mCnt > 120)
				{
					Vector3 p = mTransform.localPosition;
					p.y += 0.003f;
					p.y = Mathf.Clamp(p.y, mDefPos.y, mTgtPos.y);

					mTransform.localPosition = p;
				}
			}
		}

		if(mIsBack)
		{
			// The return ends once mCnt reaches 20, but the easing is still applied on that frame.
			// After that, the idle count continues from 21.
			if(mCnt == 20)
				mIsBack = false;

			Vector3 p = mTransform.localPosition;
			p.y = Easing.OutQuad(mCnt, 15, mDefPos.y, mFrmPos.y);

			mTransform.localPosition = p;
		}

		mCnt++;
	}
}
