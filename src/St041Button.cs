/*
 * Shows its first child as a pressed highlight while the button is touched and plays the click
 * sound once per touch, rearming when the touch leaves. The object needs at least one child.
 */
using UnityEngine;

/// <summary>
/// マークの表示切替を回すだけのスクリプト
/// </summary>
public class St041Button : MonoBehaviour {

	private GameObject		mTouched;
	private TouchManager	mTouchManager;
	private Transform		mTransform;
	
	void Start () {
		mTouchManager	= SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform		= transform;
		mTouched = mTransform.GetChild(0).gameObject;
		mTouched.SetActive(false);
	}
	private bool isTapSE=true;
	void Update(){
		if(mTouchManager.IsTouched(mTransform)){
			mTouched.SetActive(true);
			if(isTapSE){
				isTapSE=false;
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
			}
		}else{
			mTouched.SetActive(false);
			isTapSE=true;
		}
	}
}
