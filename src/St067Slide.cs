/*
 * Lets the player drag a sprite sideways by touch while keeping part of it off screen. A touch
 * that begins on the sprite records the finger and a grab offset, each held frame sets x from the
 * finger, and release ends the hold. After moving, x is clamped in viewport space: a right piece
 * keeps its left edge at or left of 0.9 and its right edge at or past 1, while a left piece keeps
 * its right edge at or past 0.1 and its left edge at or before 0.
 */
using UnityEngine;

public class St067Slide : MonoBehaviour
{
	public St067 _stageCtrl;
	public bool _isRight;
	private TouchManager mTouchManager;
	private Transform mTransform;
	private float mSideR, mSideL;
	private int mFingerId;
	private bool mIsHold;
	private float mDiff;
	private bool mWasPlayedSe;

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		// This is half the sprite's world width, used to find its edges; a scale of 2 and a sprite
		// width of 1.5 give 1.5 and -1.5.
		mSideR = mTransform.lossyScale.x * sr.sprite.bounds.size.x * 0.5f;
		mSideL = mTransform.lossyScale.x * sr.sprite.bounds.size.x * -0.5f;
	}
	private void Update()
	{
		if(_stageCtrl.clearFlg()) { return; }
		if(!mIsHold && mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) && mTouchManager.IsTouched(mTransform))
		{
			// The grab offset keeps the sprite from jumping so that its center sits under the
			// finger.
			mDiff = s2w(mTouchManager.TouchPosition(mFingerId)).x - mTransform.position.x;
			mIsHold = true;
		}
		if(mIsHold)
		{
			if(mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId))
			{
				mFingerId = -1;
				mIsHold = false;
				mWasPlayedSe = false;
			}
			else
			{
				// The move sound plays once per hold and is armed again on release.
				if(!mWasPlayedSe)
				{
					mWasPlayedSe = true;
					SoundManager.GetInstance().PlaySE(SE.BLOCK_MOVE);
				}
				Vector3 p = mTransform.position;
				p.x = s2w(mTouchManager.TouchPosition(mFingerId)).x - mDiff;
				mTransform.position = p;
			}
		}
		if(_isRight)
		{
			if(w2v(mTransform.position +Vector3.right*mSideL).x > 0.9f)
			{
				Vector3 p = mTransform.position;
				p.x = v2w(Vector3.right*0.9f).x;
				mTransform.position = p +Vector3.right*mSideR;
			}
			if(w2v(mTransform.position +Vector3.right*mSideR).x < 1f)
			{
				Vector3 p = mTransform.position;
				p.x = v2w(Vector3.right).x;
				mTransform.position = p +Vector3.right*mSideL;
			}
		}
		else
		{
			if(w2v(mTransform.position +Vector3.right*mSideR).x < 0.1f)
			{
				Vector3 p = mTransform.position;
				p.x = v2w(Vector3.right*0.1f).x;
				mTransform.position = p +Vector3.right*mSideL;
			}
			if(w2v(mTransform.position +Vector3.right*mSideL).x > 0f)
			{
				Vector3 p = mTransform.position;
				p.x = v2w(Vector3.right*0f).x;
				mTransform.position = p +Vector3.right*mSideR;
			}
		}
	}
	private Vector3 w2v(Vector3 iWorldPoint)
	{
		return Camera.main.WorldToViewportPoint(iWorldPoint);
	}
	private Vector3 v2w(Vector3 iViewPoint)
	{
		return Camera.main.ViewportToWorldPoint(iViewPoint);
	}
	private Vector3 s2w(Vector3 iScreenPoint)
	{
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
}
