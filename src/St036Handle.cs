/*
 * Runs a handle that must first receive item005, then turns five full turns after a tap and lowers
 * the light rope. Installing the item shows _handle and releases the item. The next tap starts
 * sound 19, and each later frame adds 16 degrees to the z rotation until 1800, moving _lightRope
 * along in step.
 */
using UnityEngine;

public class St036Handle : MonoBehaviour {
	public GameObject _handle;
	public Transform _lightRope;

	private string _useItemId = "item005";
	private float mTgtAngle = 1800f;

	private Sc03Main mSceneCtrl;
	private TouchManager mTouchManager;
	private Transform mTransform;
	private float mAngle;
	private bool mWasTapped;
	private bool mWasSet;

	private Vector3 mDefPos;
	private Vector3 mTgtPos;

	// Use this for initialization
	void Start () {
		mSceneCtrl = FindObjectOfType<Sc03Main>();
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		mDefPos = _lightRope.localPosition;
		// The rope's end position keeps its x and z and changes only the local y, to 4.9.
		mTgtPos = new Vector3(mDefPos.x, 4.9f, mDefPos.z);
		_handle.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (!mWasSet) {
			if (mTouchManager.IsTapped(mTransform)) {
				if (mSceneCtrl.getSelectItem() != null && mSceneCtrl.getSelectItem().StringID == _useItemId) {
					mWasSet = true;
					_handle.SetActive(true);
					mSceneCtrl.releaseItem(_useItemId);
				}
			}
		}
		else {
			if (!mWasTapped) {
				if (mTouchManager.IsTapped(mTransform)) {
					mWasTapped = true;
					SoundManager.GetInstance().PlaySE(19, true);
				}
			}
			else {
				if (mAngle < mTgtAngle) {
					mAngle += 16f;
					// Because 1800 is not a multiple of 16, the 113th step reaches 1808 and is
					// clamped to 1800; that frame marks the rope as down and stops sound 19.
					if (mAngle > mTgtAngle) {
						mAngle = mTgtAngle;
						_lightRope.GetComponentInChildren<St036LightRope>()._wasDown = true;
						SoundManager.GetInstance().StopSE(19);
					}
					Vector3 wkAngle = mTransform.eulerAngles;
					wkAngle.z = mAngle;
					mTransform.eulerAngles = wkAngle;
					// Position is linear in the angle, e.g. at 900 degrees the rope is halfway
					// between mDefPos and mTgtPos.
					_lightRope.localPosition = mDefPos + (mTgtPos - mDefPos) / mTgtAngle * mAngle;
				}
			}
		}
	}
}
