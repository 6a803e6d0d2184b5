/*
 * When tapped while the selected inventory item's StringID equals _useItemId, it consumes that
 * item and reactivates the answer panel so the next sequence can be entered. It then plays sound
 * 11 and hides itself.
 */
using UnityEngine;

public class St041DriverPanel : MonoBehaviour {
	
	public St041AnswerPanel	_answerPanel;
	
	public string					_useItemId = "item001";
	private Sc03Main				mSceneCtrl;
	private TouchManager			mTouchManager;
	private Transform				mTransform;

	void Start () {
		mSceneCtrl		= FindObjectOfType<Sc03Main>();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}

	void Update () {
		if (mTouchManager.IsTapped(mTransform)){
			//item001はドライバー
			if (mSceneCtrl.getSelectItem () != null && mSceneCtrl.getSelectItem ().StringID == _useItemId) {
				_answerPanel._isActive = true;
				mSceneCtrl.releaseItem(_useItemId);			//アイテム消失
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(11);
				gameObject.SetActive(false);
			}
		}
	}
}
