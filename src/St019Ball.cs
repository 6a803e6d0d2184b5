/*
 * A ball the player drags onto either saucer of the balance. When a touch begins on it, the ball
 * is picked up, leaving its saucer if it was on one, and then follows the finger with the grab
 * offset kept. On release over a saucer it is added there, which reparents it and updates that
 * saucer's weight. A loose ball falls 0.1 per frame down to its starting height and is kept
 * between 0.01 and 0.99 of the viewport width.
 */
using UnityEngine;

public class St019Ball : MonoBehaviour {
	public St019Saucer	_saucer_l;
	public St019Saucer	_saucer_r;
	public int			_weight;
	private TouchManager mTouchManager;
	private Transform	mTransform;
	private Vector3		mDefPos;
	private int			mFingerId;
	private Vector3		mDiff;
	private bool		mIsHold;
	private St019Saucer	mOnSaucer;
	private bool		mIsOnSaucer;

	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
		mDefPos = mTransform.position;
		// Layer 20 is the one left out of the ~(1<<20) mask used for the saucer hit tests on
		// release.
		gameObject.layer = 20;
Debug.Log(LayerMask.NameToLayer("UI"));
	}
	
	// Update is called once per frame
	void Update () {
		if(!mIsHold){
			if(mTouchManager.EqualPhase(UnityEngine.TouchPhase.Began, out mFingerId)){
				if(mTouchManager.IsTouched(mTransform, Camera.main, mFingerId)){
					mIsHold = true;
					if(mIsOnSaucer){
						mIsOnSaucer = false;
						SoundManager.GetInstance().PlaySE(23);
						mOnSaucer.removeBall(this);
					}
					// Keeps the offset between finger and ball centre so the ball does not jump to
					// the finger.
					mDiff = s2w(mTouchManager.TouchPosition(mFingerId)) - mTransform.position;
				}
			} else {
				if(!mIsOnSaucer){
					Vector3 pos = mTransform.position;
					pos.y -= 0.1f;
					if(pos.y < mDefPos.y){
						pos.y = mDefPos.y;
					}
					// Viewport x runs 0 to 1 across the screen; a ball at or past an edge is
					// pulled back to 1% inside it.
					if(w2v(pos).x <= 0){
						pos.x = v2w(Vector3.right*0.01f).x;
					}
					if(w2v(pos).x >= 1){
						pos.x = v2w(Vector3.right*0.99f).x;
					}
					mTransform.position = pos;
				}
			}
		}
		if(mIsHold){
			if(mTouchManager.EqualPhase(UnityEngine.TouchPhase.Ended, mFingerId)){
				mIsHold = false;
				// The left saucer is tested first and wins if both match; a ball dropped over
				// neither stays loose and falls back toward its start height.
				if(mTouchManager.IsTouched(_saucer_l.transform, Camera.main, mFingerId, ~(1<<20))){
					_saucer_l.addBall(this);
					SoundManager.GetInstance().PlaySE(22);
					SoundManager.GetInstance().PlaySE(23);
					mOnSaucer = _saucer_l;
					mIsOnSaucer = true;
				} else
				if(mTouchManager.IsTouched(_saucer_r.transform, Camera.main, mFingerId, ~(1<<20))){
					_saucer_r.addBall(this);
					SoundManager.GetInstance().PlaySE(22);
					SoundManager.GetInstance().PlaySE(23);
					mOnSaucer = _saucer_r;
					mIsOnSaucer = true;
				}
			} else {
				Vector3 pos = mTransform.position;
				pos = s2w(mTouchManager.TouchPosition(mFingerId)) - mDiff;
				// Restores the original depth, since the screen-to-world conversion gives a depth
				// taken from the camera.
				pos.z = mDefPos.z;
				mTransform.position = pos;
			}
		}
	}
	private Vector3 s2w(Vector3 iScreenPoint){
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
	private Vector3 w2v(Vector3 iWorldPoint){
		return Camera.main.WorldToViewportPoint(iWorldPoint);
	}
	private Vector3 v2w(Vector3 iViewPoint){
		return Camera.main.ViewportToWorldPoint(iViewPoint);
	}
}
