using UnityEngine;

public class St040 : StageBase {

	public Transform	_mosquitos;//親
	public GameObject	_cover;

	private float		mDefPosY;//初期位置
	private float		mTgtPosY;//ターゲット位置
	
	bool mIsCleared;
	bool mWasCleared;
	
	/// <summary>
	/// Cleared when every mosquito child has been destroyed; mWasCleared holds the previous result so
	/// the clear sound plays only on the first frame it becomes true.
	/// </summary>
	public override bool clearFlg(){
		mIsCleared = _mosquitos.childCount == 0;
		if(mIsCleared && !mWasCleared)	pSoundManager.PlaySE(SoundManager.SEID.CLEAR);
		mWasCleared = mIsCleared;
		return mIsCleared;
	}

	protected override void Start(){
		base.Start();
		mDefPosY = _cover.transform.localPosition.y;
		mTgtPosY = mDefPosY;
	}

	protected override void Update(){
		base.Update();
		// The cover disappears on clear and its movement stops.
		_cover.SetActive (!clearFlg());
		if(!_cover.activeSelf){
			return;
		}
		Vector3 pos = _cover.transform.localPosition;
		// The position uses the target from before this frame's fall, so a coverUp shows one frame
		// later.
		pos.y = mTgtPosY;
		// The cover sinks 0.0098 per frame and is kept between its start height and 1.0 above it.
		mTgtPosY -= 0.0098f;
		mTgtPosY = Mathf.Clamp (mTgtPosY
		                      , mDefPosY
		                      , mDefPosY + 1.0f);
		_cover.transform.localPosition = pos;
	}
	
	//蚊につついてもらって動かす
	public void coverUp(){
		// Each mosquito press lifts the cover by 0.1, up to the 1.0 limit applied in Update.
		mTgtPosY += 0.1f;
	}
	
	protected override void OnDestroy(){
		base.OnDestroy();
		// Stops the looping smoke sound started by the smoke object; skipped when the sound
		// manager is already gone.
		if(SingletonMonoBehaviour<SoundManager>.GetInstance() != null)	SingletonMonoBehaviour<SoundManager>.GetInstance().StopSE(34);
	}
}
