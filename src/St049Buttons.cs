/*
 * Ordered button sequence: each tap on one of _buttons is compared with the next expected index in
 * _trueNos, and a wrong tap restarts the count. Completing the whole sequence sets _wasOpen and
 * stops input.
 */
using UnityEngine;

public class St049Buttons : MonoBehaviour {
    public Transform[] _buttons = new Transform[5];
    /// <summary>
    /// Indices into _buttons in the required order: button 1, then 4, 0, 2 and 3.
    /// </summary>
    public int[]       _trueNos = new int[]{1,4,0,2,3};

    private TouchManager mTouchManager;

    [HideInInspector]
    public bool _wasOpen;

    /// <summary>
    /// Number of correct presses in a row so far, which is also the index in _trueNos of the next
    /// expected button.
    /// </summary>
    private int mClearCnt = 0;

	void Start () {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}
	
	void Update () {
        if(_wasOpen) return;
        if(mTouchManager.IsTapped()) {
            Transform _tapped = mTouchManager.TappedTransform();

            if(_tapped != null) {
                for(int _cnt = 0; _cnt < _buttons.Length; _cnt++) {
                    if(_tapped == _buttons[_cnt].transform) {
                        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                        if(_cnt == _trueNos[mClearCnt]) {
                            mClearCnt++;
                            if(mClearCnt >= _trueNos.Length) {
                                _wasOpen = true;
                                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
                                break;
                            }
                        } else {
                            // A wrong press restarts matching from the first entry of _trueNos.
                            mClearCnt = 0;
                            break;
                        }
                    }
                }
            }
        }

	}
}
