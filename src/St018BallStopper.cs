/*
 * Four balls slide back and forth along x, bouncing at plus and minus 1.8, while the stop button
 * is not touched. Tapping the button freezes all four and checks that each lies within 0.2 of its
 * target x. A correct stop sets _wasOpen, playing the clear sound only the first time. A wrong
 * stop resets mTgtCnt to 0, so all balls move again.
 */
using UnityEngine;

public class St018BallStopper : MonoBehaviour {
	[HideInInspector]
	public bool	_wasOpen;
	public Transform _stopBtn;
	public Transform[]	_moveBalls = new Transform[4];
	private TouchManager	mTouchManager;
	private float[]		mTruePoints = new float[4]{1.238486f, -0.654219f, 0.6058662f, -1.269415f};
	private float[]		mSpeeds = new float[4]{ 0.005f, 0.01f, 0.005f, 0.01f };
	/// <summary>
	/// Balls with an index below this count are frozen; 4 freezes all of them and 0 frees all of
	/// them.
	/// </summary>
	private int			mTgtCnt;

	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTgtCnt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(mTouchManager.IsTapped(_stopBtn)){
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
			mTgtCnt = 4;
			if(checkAnswer()){
				if(_wasOpen == false){
					SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
					_wasOpen = true;
				}
			}
		}
		// Every ball pauses while the button is held, including balls that are not frozen.
		if(!mTouchManager.IsTouched(_stopBtn)){
			for(int i=0; i<4; ++i){
				if(mTgtCnt <= i){
					_moveBalls[i].localPosition += (Vector3.right * mSpeeds[i]);
					Vector3 nPos = _moveBalls[i].localPosition;
					nPos.x = Mathf.Clamp(nPos.x, -1.8f, 1.8f);
					_moveBalls[i].localPosition = nPos;
					// The exact comparison works because Clamp returns the bound itself, e.g.
					// 1.795 + 0.01 clamps to 1.8 and the speed flips to -0.01.
					if(nPos.x == -1.8f || nPos.x == 1.8f){
						mSpeeds[i] *= -1;
					}
				}
			}
		}
	}
	private bool checkAnswer(){
		if(mTgtCnt < 4){
			return false;
		}
		for(int i=0; i<4; ++i){
			float dist = Mathf.Abs(_moveBalls[i].localPosition.x - mTruePoints[i]);
			if(dist > 0.2f){
				mTgtCnt = 0;
				return false;
			}
		}
		return true;
	}
}
