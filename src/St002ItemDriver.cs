/*
 * Pickup that adds _itemId to the Sc03Main item list when tapped and plays the item sound. It then
 * destroys its object, so the item can be collected only once.
 */
using UnityEngine;

public class St002ItemDriver : MonoBehaviour
{
	public string _itemId = "item001";

	Sc03Main mSceneCtrl;
	TouchManager mTouchManager;
	Transform mTransform;

	void Start()
	{
		mSceneCtrl = GameObject.FindObjectOfType<Sc03Main>();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}

	void Update ()
	{
		if ( mTouchManager.IsTapped( mTransform ) ) {
			mSceneCtrl.addItem( _itemId );
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( SoundManager.SEID.ITEMGET );
			Destroy( gameObject );
		}
	}
}
