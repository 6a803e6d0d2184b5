/*
 * Handles one draggable chick. A touch that begins on it grabs it at the touched point, and
 * trigger contacts with _clearArea and _defArea keep its area flags and the shared clear count in
 * St037Chicks up to date. If it is outside its default area while the signal's red light is white,
 * it is dropped, two more chicks are spawned and it eases back to its default position. Chicks
 * spawned by St037Chicks call init and startMoveToOrigin before Start runs.
 */
using UnityEngine;

public class St037Chick : MonoBehaviour {
	public St037Signal _signal;
	public St037Chicks _chicks;

	private TouchManager mTouchManager;
	private Transform mTransform;
	private Vector3 mDefPos;
	private bool mWasStart;

	private Vector3 mDiff;
	private int mFingerId;
	private bool mIsHold;

	private int mSeCnt;

	public Transform _clearArea;
	public Transform _defArea;

	private bool mIsInClear;
	private bool mIsInDefArea = true;

	private Vector3 mFromPos;
	private bool mIsMoveToOrigin;
	private int mMoveCnt;

	/// <summary>
	/// Sets up the chick ahead of Start so spawned copies get their own default position; Start
	/// then skips its own init.
	/// </summary>
	public void init(Vector3 iDefPos) {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		mDefPos = iDefPos;
		mWasStart = true;
	}

	public void startMoveToOrigin() {
		mFromPos = mTransform.localPosition;
		mIsMoveToOrigin = true;
	}

	// Use this for initialization
	void Start () {
		if (!mWasStart) {
			init(transform.localPosition);
		}
		// The first sound comes after 0 to 239 frames and later ones every 240 to 479 frames, so
		// the chicks do not call in unison.
		mSeCnt = Random.Range(0, 240);
	}
	
	// Update is called once per frame
	void Update () {
		if (mSeCnt-- < 0) {
			SoundManager.GetInstance().PlaySE(33);
			mSeCnt = 240 + Random.Range(0, 240);
		}

		Vector3 wkP = mTransform.localPosition;
		// z follows y, so overlapping chicks get a depth order from their height on screen.
		wkP.z = wkP.y * 0.00001f;
		mTransform.localPosition = wkP;

		// A chick already in the clear area cannot be picked up again.
		if (!mIsHold && !mIsInClear && mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId)) {
			if (mTouchManager.IsTouched(mTransform, Camera.main, mFingerId)) {
				mIsHold = true;
				// mDiff keeps the offset between finger and chick, so the chick does not jump to
				// the finger.
				mDiff = s2w(mTouchManager.TouchPosition(mFingerId)) - mTransform.localPosition;
			}
		}
		
		if (mIsHold) {
			if (mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId)) {
				mIsHold = false;
			}
			else {
				mTransform.localPosition = s2w(mTouchManager.TouchPosition(mFingerId)) - mDiff;
			}
		}

		// Each frame that meets these conditions is a penalty; setting mIsMoveToOrigin blocks a
		// second penalty until the chick is back, and the hold is dropped.
		if (!mIsInClear && !mIsMoveToOrigin && !mIsInDefArea && _signal._red.color == Color.white) {
			mFromPos = mTransform.localPosition;
			_chicks.addChicks();
			_chicks.addChicks();
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.ERROR);
			mIsMoveToOrigin = true;
			mIsHold = false;
		}
		
		if (mIsMoveToOrigin) {
			moveToOrigin();
		}

	}

	void moveToOrigin() {
		if (mIsMoveToOrigin) {
			Vector3 wkPos = mTransform.localPosition;
			// Eases from mFromPos toward mDefPos over 15 steps; the mMoveCnt++ > 15 test ends the
			// move after 17 calls and resets the counter.
			wkPos.x = Easing.OutQuad(mMoveCnt, 15f, mDefPos.x, mFromPos.x);
			wkPos.y = Easing.OutQuad(mMoveCnt, 15f, mDefPos.y, mFromPos.y);
			mTransform.localPosition = wkPos;
			if (mMoveCnt++ > 15) {
				mMoveCnt = 0;
				mIsMoveToOrigin = false;
			}
		}
	}

	Vector3 s2w(Vector3 iScreenPoint) {
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}

	void OnTriggerEnter(Collider iColl) {
		if (!mIsInClear && iColl.transform == _clearArea) {
			// Counts the chick in St037Chicks; the mIsInClear checks stop one chick from adding or
			// removing twice.
			_chicks.addCnt();
			Debug.Log("in");
			mIsInClear = true;
		}
		else if (!mIsInDefArea && iColl.transform == _defArea) {
			mIsInDefArea = true;
		}
	}

	void OnTriggerExit(Collider iColl) {
		if (mIsInClear && iColl.transform == _clearArea) {
			_chicks.releaseCnt();
			Debug.Log("out");
			mIsInClear = false;
		}
		else if (mIsInDefArea && iColl.transform == _defArea) {
			mIsInDefArea = false;
		}
	}
}
