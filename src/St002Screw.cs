/*
 * Screw panel that can be worked only while the selected item matches _useItemId. Each tapped
 * screw shows its sprite, loses its collider and adds one to the count. When the count reaches the
 * number of screws, _opened is shown and this object is deactivated.
 */
using UnityEngine;

public class St002Screw : MonoBehaviour
{
	public string _useItemId = "item001";
	
	public Transform[] _screws;
	public GameObject _opened;

	Sc03Main mSceneCtrl;
	TouchManager mTouchManager;

	int		mScrewCnt;

	void Start()
	{
		mSceneCtrl = GameObject.FindObjectOfType<Sc03Main>();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

		foreach ( var item in _screws ) {
			item.GetComponent<SpriteRenderer>().enabled = false;
		}
		_opened.SetActive(false);
	}

	void Update()
	{
		// With no item selected or a different one, the whole update is skipped, including the
		// completion check.
		if ( mSceneCtrl.getSelectItem() == null || mSceneCtrl.getSelectItem().StringID != _useItemId ) { return; }
		Transform aTransform = mTouchManager.TappedTransform();
		if ( aTransform != null ) {
			for ( int i = 0; i < _screws.Length; i++ ) {
				if ( aTransform == _screws[ i ] ) {
					_screws[ i ].GetComponent<SpriteRenderer>().enabled = true;
					// Turning off the collider keeps the same screw from being tapped and counted
					// twice.
					_screws[ i ].GetComponent<SphereCollider>().enabled = false; 
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( 11 );
					mScrewCnt ++;
					break;
				}
			}
		}
		// Equality works because each screw can add to the count at most once.
		if ( mScrewCnt == _screws.Length ) {
			_opened.SetActive( true );
			this.gameObject.SetActive(false);
		}
	}
}
