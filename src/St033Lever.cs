/*
 * Turns each lever a quarter turn per tap and compares the lever positions with _trueAngles. Each
 * lever's state is a step from 0 to 3 held in mAngles, applied as a z rotation of -90 degrees per
 * step, so at most four levers fit.
 */
using UnityEngine;

public class St033Lever : MonoBehaviour {

	public GameObject _cover;

	public Transform[] _levers;
	/// <summary>
	/// One target step per lever; it needs at least as many entries as _levers.
	/// </summary>
	public int[] _trueAngles = new int[]{};

	[HideInInspector]
	public bool _wasClear {
		get {
			return checkClear();
		}
	}

	private TouchManager mTouchManager;
	private int[] mAngles = new int[4];
	private bool isClearSE;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		for (int i = 0; i < _levers.Length; i++) {
			Vector3 wkAngle = _levers[i].eulerAngles;
			// All steps start at 0, so every lever begins at z 0 regardless of its scene rotation.
			wkAngle.z = -90 * mAngles[i];
			_levers[i].eulerAngles = wkAngle;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Transform wkTapTr = mTouchManager.TappedTransform();
		if (wkTapTr == null) return;

		for (int i = 0; i < _levers.Length; i++) {
			if (wkTapTr == _levers[i]) {
				SoundManager.GetInstance().PlaySE(SE.LEVER);
				mAngles[i]++;
				// Wraps 3 back to 0, e.g. three taps give -270 degrees and the fourth returns to
				// 0.
				if (mAngles[i] == 4) mAngles[i] = 0;
				Vector3 wkAngle = _levers[i].eulerAngles;
				wkAngle.z = -90 * mAngles[i];
				_levers[i].eulerAngles = wkAngle;
				_cover.SetActive(!checkClear());
			}
		}
	}

	bool checkClear() {
		for (int i = 0; i < _levers.Length; i++) {
			// Any mismatch arms isClearSE, so the clear sound plays on the first matching check
			// after a wrong arrangement, not on every check.
			if (mAngles[i] != _trueAngles[i]) {
				isClearSE = true;
				return false;
			}
		}
		if (isClearSE) {
			isClearSE = false;
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
		return true;
	}
}
