/*
 * Works like the driver panel but is triggered by a tap on _keyHole instead of this object: with
 * the matching item selected, it consumes the item, reactivates the answer panel, plays sound 9
 * and hides itself.
 */
using UnityEngine;

public class St041KeyPanel : MonoBehaviour {

	public St041AnswerPanel	_answerPanel;

	public string				_useItemId = "item002";
	public Transform			_keyHole;
	private Sc03Main			mSceneCtrl;
	private TouchManager		mTouchManager;
	
	void Start () {
		mSceneCtrl		= FindObjectOfType<Sc03Main>();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}
	
	void Update () {
		if (mTouchManager.IsTapped(_keyHole)){
			if (mSceneCtrl.getSelectItem () != null && mSceneCtrl.getSelectItem ().StringID == _useItemId) {
				_answerPanel._isActive = true;
				mSceneCtrl.releaseItem(_useItemId);			//アイテム消失
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(9);
				gameObject.SetActive(false);
			}
		}
	}
}
