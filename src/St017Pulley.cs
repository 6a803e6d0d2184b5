/*
 * Lets the player attach a lever to a gear by tapping the gear while a particular item is
 * selected, and then turn the gear by dragging around its centre. Update first handles placing the
 * lever through the scene controller's selected item. It then either follows the held finger or,
 * on frames when no touch begins, unwinds the rotation. The accumulated rotation is clamped and
 * drives both the gear's z angle and the wire's height, and _wasOpen reports whether it has
 * reached 270.
 */
using UnityEngine;

public class St017Pulley : MonoBehaviour {
	public Transform	_gear;
	public GameObject	_lever;
	public Transform	_wire;
	public string		_useItem = "item005";
	private Sc03Main	mSceneCtrl;
	private TouchManager 	mTouchManager;
	/// <summary>
	/// Total turned angle in degrees; the single value behind the gear angle, the wire height and
	/// _wasOpen.
	/// </summary>
	private float		mRotate;
	private Vector3		mDefPos;
	private bool		mWasSetLever;
	private Vector2		mPrevPos;
	private Vector2		mCurPos;
	private float		mDeltaAngle;
	private bool		mIsHold;
	private int			mFingerId;
	private bool		mWasPlayedSe;
	private float		mSeCnt;

	[HideInInspector]
	public bool	_wasOpen{ get{ return mRotate >= 270f; }}

	// Use this for initialization
	void Start () {
		mSceneCtrl = FindObjectOfType<Sc03Main>();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mRotate = 0f;
		mDefPos = _wire.localPosition;
		_lever.SetActive(false);
	}
	// Update is called once per frame
	void Update (){
		if(!mWasSetLever && mSceneCtrl.getSelectItem() != null){
			if(mSceneCtrl.getSelectItem().StringID == _useItem){
				if(mTouchManager.IsTapped(_gear)){
					mWasSetLever = true;
					_lever.SetActive(true);
					// mWasSetLever stays true after this, so the lever is placed and the item
					// released only once.
					mSceneCtrl.releaseItem(_useItem);
				}
			}
		}

		if(mWasSetLever == false){ return; }

		if(!mIsHold){
			if(mTouchManager.EqualPhase(UnityEngine.TouchPhase.Began, out mFingerId)){
				if(mTouchManager.IsTouched(_lever.transform)){
					mIsHold = true;
					mCurPos = s2w(mTouchManager.TouchPosition(mFingerId));
					mPrevPos = mCurPos;
				}
			} else {
				// Unwinds 8 degrees per frame only below 2400, so 100 becomes 92 next frame; at
				// 2400 or more the gear holds still until dragged back.
				if(mRotate < 2400){
					mRotate -= 8;
				}
			}
		}
		if(mIsHold){
			if(mTouchManager.EqualPhase(UnityEngine.TouchPhase.Ended, mFingerId)){
				mIsHold = false;
				// Setting the counter to 360 makes the sound start on the first frame of the next
				// drag.
				mSeCnt = 360f;
				SoundManager.GetInstance().StopSE(19);
			} else {
				if(mSeCnt >= 360f){
					SoundManager.GetInstance().PlaySE(19);
					mSeCnt = 0;
				}
				mCurPos = s2w(mTouchManager.TouchPosition(mFingerId));
				// Angle of the finger around the gear centre, measured clockwise in 0 to 360; a
				// point straight below gives atan2 -90, so (360 + 90) % 360 = 90.
				float angle = (360f - Mathf.Atan2(mCurPos.y - _gear.position.y, mCurPos.x - _gear.position.x)*Mathf.Rad2Deg) % 360f;
				float prevAng = (360f - Mathf.Atan2(mPrevPos.y - _gear.position.y, mPrevPos.x - _gear.position.x)*Mathf.Rad2Deg) % 360f;
				mDeltaAngle = (angle - prevAng);
				// Counts the change before the wrap correction below, so crossing 0 can add about
				// 360 at once and restart the sound next frame.
				mSeCnt += Mathf.Abs(mDeltaAngle);
				if(mDeltaAngle < -180f){
					// A jump below -180 is a small step forward across 0, e.g. 350 to 5 gives
					// -345, which becomes 15.
					mDeltaAngle = (360f + mDeltaAngle) % 360f;
				}
				// A jump above 180 is a small step back, e.g. 5 to 350 gives 345, which becomes -15.
				if(mDeltaAngle > 180f){
					mDeltaAngle = mDeltaAngle - 360f;
				}
				mRotate += mDeltaAngle;
				mPrevPos = mCurPos;
			}
		}

		// The wire rises at most 2800 * 0.0016 = 4.48 units above its start.
		mRotate = Mathf.Clamp(mRotate, 0, 2800);
		Vector3 ang = _gear.eulerAngles;
		// Negated so that a growing mRotate turns the gear the same clockwise way the angle is
		// measured.
		ang.z = -mRotate;
		_gear.eulerAngles = ang;

		Vector3 pos = _wire.localPosition;
		pos.y = mDefPos.y + mRotate*0.0016f;
		_wire.localPosition = pos;
	}
	private Vector3 s2w(Vector3 iScreenPoint){
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
}
