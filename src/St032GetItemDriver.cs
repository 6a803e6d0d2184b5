/*
 * Gives an item to the scene's Sc03Main when its object is tapped, plays the item-get sound and
 * deactivates itself so the item can be picked up only once.
 */
using UnityEngine;

public class St032GetItemDriver : MonoBehaviour {

	public string _itemId = "item001";

	private TouchManager mTouchManager;
	private Transform mTransform;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (mTouchManager.IsTapped(mTransform)) {
			FindObjectOfType<Sc03Main>().addItem(_itemId);
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
			gameObject.SetActive(false);
		}
	}
}
