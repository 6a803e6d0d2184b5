/*
 * Raises the ball one unit on a tap and lowers it on the next, revealing _item while raised.
 * Tapping the revealed item adds item005 to the scene's inventory. After that the item stays
 * hidden however the ball moves.
 */
using UnityEngine;

public class St036Ball : MonoBehaviour {
	public Transform _item;
	
	private string _itemId = "item005";

	private Sc03Main mSceneCtrl;
	private TouchManager mTouchManager;
	private Transform mTransform;
	private Vector3 mDefPos;
	private bool mIsUp;
	private bool mWasGetItem;

	// Use this for initialization
	void Start () {
		mSceneCtrl = FindObjectOfType<Sc03Main>();
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		mDefPos = mTransform.position;
		_item.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// A tap on the ball is checked first, so a tap that hits both moves the ball and does not
		// collect the item.
		if (mTouchManager.IsTapped(mTransform)) {
			if (!mIsUp) {
				// Offsets from the world position saved in Start, so repeated taps never drift.
				mTransform.position = mDefPos + Vector3.up * 1.0f;
				if (!mWasGetItem) _item.gameObject.SetActive(true);
			}
			else {
				mTransform.position = mDefPos;
				if (!mWasGetItem) _item.gameObject.SetActive(false);
			}
			mIsUp = !mIsUp;
		}
		else if (!mWasGetItem && mTouchManager.IsTapped(_item)) {
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
			mSceneCtrl.addItem(_itemId);
			_item.gameObject.SetActive(false);
			mWasGetItem = true;
		}
	}
}
