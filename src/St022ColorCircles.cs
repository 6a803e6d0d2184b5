/*
 * Sequence puzzle in which circles turn gray while touched and taps must hit circle indices 2, 0,
 * 3, 4, 1 in order. Each frame the switch on mTapCnt looks for the next expected index. A correct
 * tap advances the count, and any other circle restarts it from zero. On the frame after the fifth
 * correct tap, _wasClear is set and the clear sound plays once. Update then returns at once on
 * every later frame.
 */
using UnityEngine;

public class St022ColorCircles : MonoBehaviour {
	[HideInInspector]
	public bool	_wasClear;
	public Transform[]	_circles;
	private TouchManager	mTouchManager;
	private SpriteRenderer[] mCircleRenderers;
	private int			mTapCnt;
	private bool		isClearSE = true;

	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mCircleRenderers = new SpriteRenderer[_circles.Length];
		for(int i=0; i<_circles.Length; ++i){
			mCircleRenderers[i] = _circles[i].GetComponent<SpriteRenderer>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_wasClear){ return; }
		for(int i=0; i<_circles.Length; ++i){
			if(mTouchManager.IsTouched(_circles[i])){
				mCircleRenderers[i].color = Color.gray;
			} else {
				mCircleRenderers[i].color = Color.white;
			}
		}
		switch(mTapCnt){
			// A wrong tap at any step restarts the sequence, e.g. tapping 2, 0, 1 means 2 is
			// expected again.
			case 0: checkTrueCircle(2); break;
			case 1: checkTrueCircle(0); break;
			case 2: checkTrueCircle(3); break;
			case 3: checkTrueCircle(4); break;
			case 4: checkTrueCircle(1); break;
			case 5:
				_wasClear = true;
				if(isClearSE){
					isClearSE = false;
					SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
				}
			break;
		}
	}
	private void checkTrueCircle(int iTrueIndex){
		for(int i=0; i<_circles.Length; ++i){
			if(mTouchManager.IsTapped(_circles[i])){
				if(i == iTrueIndex){
					SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
					mTapCnt++;
				} else {
					SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
					mTapCnt = 0;
				}
				// Only the first tapped circle in array order is considered each frame.
				break;
			}
		}
	}
}
