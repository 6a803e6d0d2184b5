/*
 * Runs a three-by-three lights-out puzzle: tapping a panel toggles it and its orthogonal
 * neighbours, and once all nine are lit it plays the clear sound and ignores further taps. Start
 * must fill mPanels before Update searches it.
 */
using UnityEngine;

public class St039Panels : MonoBehaviour {

	[HideInInspector]
	public bool _wasOpen;

	private TouchManager	mTouchManager;
	private Transform		mTapped;

	//3×3
	public Transform[] _panels1 = new Transform[3];
	public Transform[] _panels2 = new Transform[3];
	public Transform[] _panels3 = new Transform[3];
	private Transform[][] mPanels = new Transform[3][];
	
	// Use this for initialization
	void Start () {
		mTouchManager	= SingletonMonoBehaviour<TouchManager>.GetInstance();
		mPanels [0] = _panels1;
		mPanels [1] = _panels2;
		mPanels [2] = _panels3;
	}
	void Update(){
		if (!_wasOpen && mTouchManager.IsTapped()) {
			mTapped = mTouchManager.TappedTransform();//hit
			if(mTapped != null){//誤反応回避
				// The exit flag breaks the outer loop too, so one tap toggles one cross.
				for(int sy=0; sy < mPanels.Length;sy++){
					bool exit = false;
					for(int sx = 0; sx < mPanels[sy].Length;sx++){
						if(mTapped==mPanels[sy][sx]){
							SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
							exit=true;
							change(sx,sy);
							checkClear();
						  break;
						}
					}
					if(exit){
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Neighbours outside the grid are skipped: tapping corner (0,0) toggles only (0,0), (1,0) and
	/// (0,1).
	/// </summary>
	private void change(int iX, int iY){

		mPanels [iY][iX].GetComponent<St039Panel>().change ();
		if (iX   >0) {
			mPanels [iY][iX-1].GetComponent<St039Panel>().change ();
		}
		if (iX<mPanels[iY].Length-1) {
			mPanels [iY][iX+1].GetComponent<St039Panel>().change ();
		}
		if (iY>0) {
			mPanels [iY-1][iX].GetComponent<St039Panel>().change ();
		}
		if (iY<mPanels.Length-1) {
			mPanels [iY+1][iX].GetComponent<St039Panel>().change ();
		}

	}
	/// <summary>
	/// Returns at the first unlit panel; only a fully lit grid sets _wasOpen, which St039 reads.
	/// </summary>
	private void checkClear(){
		//全点灯判定
		for(int sy=0; sy < mPanels.Length;sy++){
			for(int sx = 0; sx < mPanels[sy].Length;sx++){
				if(!mPanels [sy][sx].GetComponent<St039Panel>()._isOn){
					_wasOpen=false;
					return;
				}
			}
		}
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		_wasOpen = true;
	}
}
