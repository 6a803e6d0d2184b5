/*
 * Tilts the beam toward the heavier saucer and decides whether the puzzle is solved. Each frame
 * the target is 90 plus 2.5 degrees per unit of weight difference, e.g. left 8 and right 4 give
 * 100. The angle then moves 6.4% of the remaining gap.
 */
using UnityEngine;

public class St019Scale : MonoBehaviour {
	[HideInInspector]
	public bool	_wasOpen;
	public St019Saucer	_saucer_l;
	public St019Saucer	_saucer_r;
	private Transform	mTransform;
	private float		mTgtAngle;
	private float		mAngle;

	// Use this for initialization
	void Start () {
		mTransform = transform;
		mAngle = 90;
		mTgtAngle = 90;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 ang = mTransform.eulerAngles;
		mTgtAngle = 2.5f*_saucer_l._weight + -2.5f*_saucer_r._weight + 90;
		ang.z += (mTgtAngle - mAngle) * 0.064f;
		mAngle = ang.z;
		mTransform.eulerAngles = ang;
	}
	public void checkTrue(){
		bool wasOpen = _wasOpen;
		// Solved only when both saucers weigh exactly 8; the nonzero-sum test adds nothing beyond
		// that.
		_wasOpen = (_saucer_l._weight + _saucer_r._weight != 0 && _saucer_l._weight == 8 && _saucer_r._weight == 8);
		if(_wasOpen && !wasOpen){
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
	}
}
