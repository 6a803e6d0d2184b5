/*
 * Pickup: when tapped it plays the item sound, adds _itemId to the Sc03Main found at start, and
 * deactivates its own object so it can be picked up only once.
 */
using UnityEngine;

public class St064GetItemBrush : MonoBehaviour 
{
	// Local value *****************************************************
	public string _itemId = "item009";

	Sc03Main mSceneCtrl;
	TouchManager mTouchManager;
	Transform mTransform;

	// unity method ****************************************************
	void Start()
	{
		mSceneCtrl = FindObjectOfType<Sc03Main>();
		mTouchManager =  SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}

	void Update()
	{
		if (!mTouchManager.IsTapped(mTransform)) return;

		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
		mSceneCtrl.addItem(_itemId);
		gameObject.SetActive(false);
	}
}
