/*
 * Toggles the curtain whenever the rope is tapped. Once the handle has set _wasDown, holding the
 * rope pulls its parent down to local y 4.7, and letting go returns it to 4.9, the height the
 * handle lowered it to.
 */
using UnityEngine;

public class St036LightRope : MonoBehaviour {
	public GameObject _curtain;

	[HideInInspector]
	public bool _wasDown;

	private TouchManager mTouchManager;
	private Transform mTransform;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		_curtain.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (_wasDown) {
			if (mTouchManager.IsTouched(mTransform)) {
				Vector3 wkPos = mTransform.parent.localPosition;
				wkPos.y = 4.7f;
				mTransform.parent.localPosition = wkPos;
			}
			else {
				Vector3 wkPos = mTransform.parent.localPosition;
				wkPos.y = 4.9f;
				mTransform.parent.localPosition = wkPos;
			}
		}
		// Curtain toggling also works before the rope is lowered.
		if (mTouchManager.IsTapped(mTransform)) {
			SoundManager.GetInstance().PlaySE(25);
			_curtain.SetActive(!_curtain.activeSelf);
		}
	}
}
