/*
 * Lets one finger drag this mark along x and reports whether it has slid past a 0.1 margin on the
 * side set by direction.
 */
using UnityEngine;

public class St038SlideMark : MonoBehaviour {

	private TouchManager	mTouchManager;
	private Transform		mTransform;

	private int				mFingerId;
	private bool			mIsHold;
	private float			mDiff;

	[HideInInspector]
	public bool		_wasOpened{
		get{
			//中心位置を基準にしてる
			if (mTransform == null) {
				return false;
			}
			else if (direction == 1) {
				// Direction 1 needs local x above 0.1; any other value needs local x below -0.1.
				return (mTransform.localPosition.x > xRange);
			} else {
				return (mTransform.localPosition.x < -xRange);
			}
		}
	}
	//中心位置を0とし、左に行くのが-1,右に行くのが1とする
	public int direction = 1;
	//中心位置からのマージン
	float xRange = 0.1f;

	void Start () {
		mTouchManager	= SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform		= transform;
	}
	
	void Update () {

		if (!mIsHold){
			if (mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) &&
				mTouchManager.IsTouched(this.mTransform)){
				// Keeping the offset between finger and mark stops the mark's centre from jumping
				// under the finger.
				mDiff	 = s2w(mTouchManager.TouchPosition(mFingerId)).x - mTransform.position.x;
				mIsHold	 = true;
			}
		}
		if (mIsHold){
			if (mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId)){
				mFingerId	 = -1;
				mIsHold		 = false;
			}
			else{
				Vector3 pos = mTransform.position;
				pos.x = s2w(mTouchManager.TouchPosition(mFingerId)).x - mDiff;
				// These limits are in world x, while _wasOpened tests local x.
				pos.x = Mathf.Clamp (pos.x, -1.3f, 1.4f);
				mTransform.position = pos;
			}
		}
	}

	private Vector3 s2w(Vector3 iScreenPoint){
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
}
