/*
 * Lets the player rub a rabbit sprite with one finger. A touch that begins on the rabbit starts a
 * hold, and while the finger stays on it the magnitude of TouchManager.Movement() picks one of the
 * face sprites and paces a repeating sound. Reaching the last face reveals the key once. Lifting
 * the finger or leaving the rabbit resets the face to the first sprite.
 */
using UnityEngine;

public class St031Rabbit : MonoBehaviour {

	public SpriteRenderer _renderer;
	public Sprite[] _faceReses = new Sprite[5];
	public GameObject _key;

	private TouchManager mTouchManager;
	private Transform mTransform;
	private int mFaceNo;
	private bool mWasKeyDroped;

	private int mFingerId;
	private bool mIsHold;
	private float mPrevMovement;
	private float mCurMovement;
	private float mMovement;
	private float mPlaySeCnt;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		mFaceNo = 0;
		_renderer.sprite = _faceReses[mFaceNo];
		_key.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if (!mIsHold && mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId)) {
			if (mTouchManager.IsTouched(mTransform, Camera.main, mFingerId)) {
				mPrevMovement = 0;
				mCurMovement = 0;
				// Starting at 16 means the first sound needs only 16 more units of movement
				// change, half of the 32 needed for each later sound.
				mPlaySeCnt = 16f;
				mMovement = 0;
				mIsHold = true;
			}
		}

		if (mIsHold) {
			if (mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId) || !mTouchManager.IsTouched(mTransform, Camera.main, mFingerId)) {
				mIsHold = false;
				mFaceNo = 0;
				_renderer.sprite = _faceReses[mFaceNo];
			}
			else {
				mMovement = mTouchManager.Movement().magnitude;

				mCurMovement = mMovement;
				// Adds the change in movement since the last frame; once the total passes 32,
				// sound 30 plays and the total restarts at 0.
				mPlaySeCnt += mCurMovement - mPrevMovement;
				if (mPlaySeCnt > 32f) {
					SoundManager.GetInstance().PlaySE(30);
					mPlaySeCnt = 0;
				}

				// Each 512 units moves one face along, e.g. 1100 gives face 2; an index past the
				// array leaves the last shown sprite in place.
				int wkFaceNo = (int)(mMovement / 512f);
				if (mFaceNo != wkFaceNo) {
					mFaceNo = wkFaceNo;
					if (mFaceNo < _faceReses.Length) {
						// mWasKeyDroped is never cleared, so the key and sound 31 happen only once
						// per rabbit.
						if (mFaceNo == _faceReses.Length - 1 && !mWasKeyDroped) {
							mWasKeyDroped = true;
							_key.SetActive(true);
							SoundManager.GetInstance().PlaySE(31);
						}
						_renderer.sprite = _faceReses[mFaceNo];
					}
				}
				mPrevMovement = mCurMovement;
			}
		}

	}
}
