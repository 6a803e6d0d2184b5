/*
 * Cover that opens only when tapped while the selected item is _useItemId. Opening plays a sound,
 * sets _wasOpened, removes the item from the list and deactivates the cover.
 */
using UnityEngine;

public class St004LockedCover : MonoBehaviour
{
	public string _useItemId = "item002";
	[HideInInspector]
	public bool _wasOpened;
	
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
		// The conditions are checked left to right, so the selected item is read only on a tap.
		if ( !_wasOpened && mTouchManager.IsTapped( mTransform ) && mSceneCtrl.getSelectItem() != null && mSceneCtrl.getSelectItem().StringID == _useItemId ) {
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( 9 ); 
			_wasOpened = true;
			mSceneCtrl.releaseItem( _useItemId );
			gameObject.SetActive( false );
		}
	}
}
