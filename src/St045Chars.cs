/*
 * Four-character dial lock: each CharCtrl steps a displayed character code up or down within a
 * 26-code range, and after any tap the codes are compared with mAnswerCodes to set _wasOpen.
 */
using UnityEngine;

public class St045Chars : MonoBehaviour {
    public bool _wasOpen;

    private const int START_CHAR_OFFSET = 97;
    private const int CHAR_CNT_MAX = 26;

    [System.Serializable]
    public class CharCtrl {
        public TextMesh _text;
        public Transform _btnUp;
        public Transform _btnDown;
        [HideInInspector]
        public int   _charCnt = START_CHAR_OFFSET;

        public void checkTapped(Transform iTapped) {
            if(iTapped == _btnUp) {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                _charCnt++;
                // The code wraps at both ends of 97 to 122: up from 122 gives 97, and down from 97
                // gives 122.
                if(_charCnt >= START_CHAR_OFFSET + CHAR_CNT_MAX) {
                    _charCnt = START_CHAR_OFFSET;
                }
                _text.text = ((char)_charCnt).ToString();
            } else if(iTapped == _btnDown) {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                _charCnt--;
                if(_charCnt < START_CHAR_OFFSET) {
                    _charCnt = START_CHAR_OFFSET + CHAR_CNT_MAX - 1;
                }
                _text.text = ((char)_charCnt).ToString();
            }
        }
    }

    public CharCtrl[] _charCtrls = new CharCtrl[4];

    /// <summary>
    /// Each dial must hold one less than its entry here, because checkAnswer compares _charCnt with
    /// code minus one.
    /// </summary>
    private int[] mAnswerCodes = new int[] { 110, 118, 116, 102 };
    private TouchManager mTouchManager;

    private bool isClearSE = false;

    void Start () {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
    }

	/// <summary>
	/// Every control sees the same tapped transform, but only the one owning that button reacts;
	/// the answer is rechecked on any tap, even one that hits no button.
	/// </summary>
	void Update () {
        Transform _tapped = mTouchManager.TappedTransform();
        if(_tapped != null) {
            foreach(CharCtrl _ctrl in _charCtrls) {
                _ctrl.checkTapped(_tapped);
            }

            checkAnswer();
        }
	}

    private void checkAnswer() {
        // The first mismatch clears _wasOpen and arms the clear sound, so the sound plays only
        // when the dials move into the solved state.
        for(int _cnt = 0; _cnt < _charCtrls.Length; _cnt++) {
            if(_charCtrls[_cnt]._charCnt != mAnswerCodes[_cnt] - 1) {
                _wasOpen = false;
                isClearSE = true;
                return;
            }
        }

        if(isClearSE) {
            isClearSE = false;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        }

        _wasOpen = true;
    }
}
