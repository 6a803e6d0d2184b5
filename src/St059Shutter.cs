/*
 * Each frame, sets the shutter's height from the lever's movement value; checkAnswer plays a sound
 * and sets _wasOpen only when every number button's check passes.
 */
using UnityEngine;

public class St059Shutter : MonoBehaviour {
	[HideInInspector]
	/** 扉があいた状態か */
	public bool _wasOpen = false;
	public St059Lever _lever;
	/** 扉の移動用のtransform */
	private Transform mTransform;
	/** ナンバーボタン */
	public St059NumButton[] _numBtns = new St059NumButton[4];
	/** 開始 */
	void Start() {
		mTransform = this.transform;
	}
	void Update() {
		Vector3 pos = mTransform.localPosition;
		// At a lever movement of 1 the height is 0; at 0 it is -0.6.
		pos.y = -0.6f * (1f - _lever._movement);
		mTransform.localPosition = pos;
	}
	/** アンサーチェック */
	public void checkAnswer() {
		// チェック
		for(int i=0; i<_numBtns.Length; i++) {
			// The first failing button ends the loop, so later buttons are not checked.
			if(!_numBtns[i].tryCheckAnswer()) {
				_wasOpen = false;
				return;
			}
		}
		// SE再生
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.Open);
		// 扉を明ける
		_wasOpen = true;
	}
}
