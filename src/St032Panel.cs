/*
 * Cycles a panel through its child objects, keeping one active at a time. It starts on a random
 * child and each tap advances to the next, wrapping to the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class St032Panel : MonoBehaviour {
	public List<GameObject> _list;

	private TouchManager mTouchManager;
	private Transform mTransform;

	/// <summary>
	/// Editor helper that refills _list from the current children sorted by name, so list indices
	/// follow child names.
	/// </summary>
	[ContextMenu("set")]
	public void set() {
		_list.Clear();
		for (int i = 0; i < transform.childCount; i++) {
			_list.Add(transform.GetChild(i).gameObject);
		}

		_list.Sort((a, b) => string.Compare(a.name, b.name));
	}

	private int mPanelNo;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		// Random.Range with ints excludes the upper bound, giving 0 to Count - 1.
		mPanelNo = Random.Range(0, _list.Count);
		changeTo(mPanelNo);
	}
	
	// Update is called once per frame
	void Update () {
		if (mTouchManager.IsTapped(mTransform)) {
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
			mPanelNo++;
			if (mPanelNo >= _list.Count) mPanelNo = 0;
			changeTo(mPanelNo);
		}
	}

	/// <summary>
	/// Activates only the child at iPanelNo; an out-of-range index leaves every child inactive.
	/// </summary>
	public void changeTo(int iPanelNo) {
		for (int i = 0; i < _list.Count; i++) {
			_list[i].SetActive(i == iPanelNo);
		}
	}
}
