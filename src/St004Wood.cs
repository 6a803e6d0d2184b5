/*
 * Wooden piece that each tap toggles between its start position and one unit higher. While it is
 * raised, the key appears until it has been collected. Tapping the key adds _itemId and hides it
 * for good.
 */
using UnityEngine;

public class St004Wood : MonoBehaviour
{
	public string _itemId = "item002";
	public GameObject _key;

	Sc03Main mSceneCtrl;
	TouchManager mTouchManager;
	Transform mTransform;

	bool mIsUpped;
	bool mWasGetKey;

	Vector3 mDefPos;

	void Start()
	{
		mSceneCtrl = GameObject.FindObjectOfType<Sc03Main>();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
		mDefPos = mTransform.position;
	}

	void Update ()
	{
		if ( mTouchManager.IsTapped( mTransform ) ) {
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( 12 ); 
			// Lowering always hides the key, so it can be tapped only while the wood is raised.
			if ( mIsUpped ) {
				mIsUpped = false;
				mTransform.position = mDefPos;
				if ( _key != null ) {
					_key.SetActive( false );
				}
			} else {
				mIsUpped = true;
				mTransform.position = mDefPos + Vector3.up * 1.0f;
				if ( !mWasGetKey && _key != null ) {
					_key.SetActive( true );
				}
			}
		} else if ( _key != null && mTouchManager.IsTapped( _key.transform ) ) {
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( SoundManager.SEID.ITEMGET ); 
			mWasGetKey = true;
			mSceneCtrl.addItem( _itemId );
			_key.SetActive( false );
		}
	}
}
