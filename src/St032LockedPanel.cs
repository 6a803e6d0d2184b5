using UnityEngine;

/// <summary>
/// Unlocks when tapped while the scene's selected item matches _useItemId. The item is taken from
/// the inventory, two sounds play, this panel is hidden and _opened is shown.
/// </summary>
public class St032LockedPanel : MonoBehaviour {
	public GameObject _opened;
	public string _useItemId = "item001";

	private Sc03Main mSceneCtrl;
	private TouchManager mTouchManager;
	private Transform mTransform;

	// Use this for initialization
	void Start () {
		mSceneCtrl = FindObjectOfType<Sc03Main>();
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		// _opened stays hidden until unlocked; St032 treats this panel becoming inactive as part
		// of its clear condition.
		_opened.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (mSceneCtrl.getSelectItem() != null && mSceneCtrl.getSelectItem().StringID == _useItemId) {
			if (mTouchManager.IsTapped(mTransform)) {
				mSceneCtrl.releaseItem(_useItemId);
				SoundManager.GetInstance().PlaySE(11);
				SoundManager.GetInstance().PlaySE(29);
				gameObject.SetActive(false);
				_opened.SetActive(true);
			}
		}
	}
}
