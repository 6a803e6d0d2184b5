/*
 * Combination dial that works only once the handle setter reports _wasSet. Each tap turns the
 * arrow 45 degrees, +45 for the left button and -45 for the right. The code is 5 right taps, 4
 * left, 3 right, then 6 left. Even stages count right taps and odd stages count left taps, and
 * tapping the other button resets all progress. Each completed stage lights one more lamp, and
 * _wasOpen is true once all four are done.
 */
using UnityEngine;

public class St023Dial : MonoBehaviour {
	[HideInInspector]
	public bool	_wasOpen;
	public St023HandleSetter	_handleSetter;
	public Transform	_turn_l;
	public Transform	_turn_r;
	public Transform	_arrow;
	public GameObject[]	_lamps = new GameObject[4];
	private TouchManager	mTouchManager;
	private Transform	mTransform;
	private int		mTapCnt;
	private int[]		mTrueCnts = new int[]{ 5, 4, 3, 6 };
	private int			mClearCnt;

	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0; i<_lamps.Length; ++i){
			// Lamps mirror mClearCnt every frame, even before the handle is set.
			_lamps[i].SetActive(i < mClearCnt);
		}
		if(!_handleSetter._wasSet) { return; }

		// Even stages count right taps; after 5 right taps mClearCnt becomes 1 and 4 left taps are
		// expected next.
		if(mClearCnt % 2 == 0){
			if(mTouchManager.IsTapped(_turn_l)){
				mClearCnt = 0;
				mTapCnt = 0;
				_arrow.RotateAround(mTransform.position, Vector3.forward, 45);
				SoundManager.GetInstance().PlaySE(24);
				SoundManager.GetInstance().PlaySE(26);
				checkTrue();
			}
			if(mTouchManager.IsTapped(_turn_r)){
				mTapCnt++;
				// The bound check keeps the index in range once all four stages are done; extra
				// right taps then change nothing.
				if(mClearCnt < mTrueCnts.Length && mTapCnt == mTrueCnts[mClearCnt]){
					mTapCnt = 0;
					mClearCnt++;
				}
				_arrow.RotateAround(mTransform.position, Vector3.forward, -45);
				SoundManager.GetInstance().PlaySE(24);
				SoundManager.GetInstance().PlaySE(26);
				checkTrue();
			}
		} else {
			if(mTouchManager.IsTapped(_turn_l)){
				mTapCnt++;
				if(mClearCnt < mTrueCnts.Length && mTapCnt == mTrueCnts[mClearCnt]){
					mTapCnt = 0;
					mClearCnt++;
				}
				_arrow.RotateAround(mTransform.position, Vector3.forward, 45);
				SoundManager.GetInstance().PlaySE(24);
				SoundManager.GetInstance().PlaySE(26);
				checkTrue();
			}
			if(mTouchManager.IsTapped(_turn_r)){
				mClearCnt = 0;
				mTapCnt = 0;
				_arrow.RotateAround(mTransform.position, Vector3.forward, -45);
				SoundManager.GetInstance().PlaySE(24);
				SoundManager.GetInstance().PlaySE(26);
				checkTrue();
			}
		}
	}
	private void checkTrue(){
		bool wasOpen = _wasOpen;
		// Reassigned on every tap, so a reset after solving makes _wasOpen false again.
		_wasOpen = (mClearCnt == mTrueCnts.Length);
		if(_wasOpen && !wasOpen){
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
	}
}
