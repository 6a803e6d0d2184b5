/*
 * Sets _wasOpen on the first tap and plays the clear sound; later taps do nothing, and St041 reads
 * the flag as its clear state.
 */
using UnityEngine;

public class St041OpenButton : MonoBehaviour {

	[HideInInspector]
	public bool			_wasOpen;

	private TouchManager mTouchManager;
	private Transform	mTransform;

	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}

	void Update () {
		if (!_wasOpen && mTouchManager.IsTapped(mTransform)){
			_wasOpen = true;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
	}
}
