/*
 * When tapped, gives item _itemId to the scene's Sc03Main, plays the item-get sound and
 * deactivates itself, so the item can be collected only once.
 */
using UnityEngine;

public class St041GetItemKey : MonoBehaviour {

	public string			_itemId = "item002";
	private TouchManager	mTouchManager;
	private Transform		mTransform;
	
	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (mTouchManager.IsTapped(mTransform)) {
			FindObjectOfType<Sc03Main>().addItem (_itemId);
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
			gameObject.SetActive (false);
		}
	}
}
