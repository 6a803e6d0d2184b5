/*
 * Toggles a hint object on tap, keeping _off in the opposite state, and starts with the hint
 * hidden.
 */
using UnityEngine;

public class St035Hint : MonoBehaviour {
	public GameObject _hint;
	public GameObject _off;

	private TouchManager mTouchManager;
	private Transform mTransform;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		_hint.SetActive(false);
		_off.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if (mTouchManager.IsTapped(mTransform)) {
			SoundManager.GetInstance().PlaySE(10);
			_hint.SetActive(!_hint.activeSelf);
			// Reads the new state of _hint, so _off always ends up opposite it.
			_off.SetActive(!_hint.activeSelf);
		}
	}
}
