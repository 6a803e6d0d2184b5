using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts the chicks in the clear area and opens once the count reaches the number of chicks in
/// play. Each penalty from a chick adds clones through addChicks, which raises that number.
/// </summary>
public class St037Chicks : MonoBehaviour {
	public St037Chick[] _chicks = new St037Chick[6];

	public List<St037Chick> _chickList;

	public bool _wasOpen {
		get {
			// E.g. with 6 chicks and 4 in the area, a penalty adds 2 chicks, so 8 must now be in.
			mIsOpen = mClearCnt >= _chickList.Count;
			if (mIsOpen && !mPrevIsOpen) SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);

			mPrevIsOpen = mIsOpen;
			return mIsOpen;
		}
	}
	
	private bool mIsOpen, mPrevIsOpen;

	private int mClearCnt;

	public void addCnt() {
		mClearCnt++;
	}

	public void releaseCnt() {
		mClearCnt--;
	}

	public void addChicks() {
		// Each clone walks in from (6.26, -1.77) to a random default position with x from 1.95 to
		// 3.0 and y from -2.0 to -0.73.
		Vector3 wkDefPos = new Vector3(Random.Range(1.95f, 3.0f), Random.Range(-2.0f, -0.73f), 0);

		GameObject wkObj = GameObject.Instantiate(_chicks[0].gameObject);
		wkObj.transform.parent = _chicks[0].transform.parent;
		wkObj.transform.localPosition = new Vector3(6.26f, -1.77f, 0);

		St037Chick wkChick = wkObj.GetComponent<St037Chick>();
		wkChick.init(wkDefPos);
		wkChick.startMoveToOrigin();

		_chickList.Add(wkChick);
	}

	// Use this for initialization
	void Start () {
		// The list is rebuilt from _chicks in Start, replacing anything set in the inspector.
		_chickList = new List<St037Chick>();
		foreach (St037Chick chick in _chicks) {
			_chickList.Add(chick);
		}
	}
}
