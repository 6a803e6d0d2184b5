/*
 * A row of letter wheels: each frame's tapped object is offered to every CharCtrl, any whose up or
 * down button it is steps its letter, and then checkAnswer compares all wheels with mAnswerCodes.
 * _wasOpen is only recomputed after a tap, and the clear sound plays once each time the wheels go
 * from wrong to right.
 */
using System;
using UnityEngine;

public class St061Chars : MonoBehaviour 
{

    // Local value *****************************************************
    [System.Serializable]
    public class CharCtrl
    {
        public TextMesh _text;
        public Transform _btnUp;
        public Transform _btnDown;

        const int START_CHAR_OFFSET = 97;
        const int CHAR_CNT_MAX = 26;

        [HideInInspector]
        public int _charCnt = START_CHAR_OFFSET;

        public void checkTapped(Transform iTapped)
        {
            if (iTapped == _btnUp)
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

                ++_charCnt;
                // Stepping past z (122) wraps to a; stepping below a wraps back to 122, z.
                if(_charCnt >= 'z'+ 1)
                {
                     _charCnt = START_CHAR_OFFSET;
                }
                _text.text = ((char)_charCnt).ToString();
            }
            else if (iTapped == _btnDown)
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

                --_charCnt;
                if(_charCnt < START_CHAR_OFFSET)
                {
                    _charCnt = 122;
                }

                _text.text = ((char)_charCnt).ToString();
            }
        }


    }

    public CharCtrl[] _charCtrls = new CharCtrl[5];

    int[] mAnswerCodes = {(int)'d', (int)'t', (int)'q'};

	// Local value *****************************************************

	[HideInInspector]
	public bool _wasOpen;

	// local value
	TouchManager mTouchManager;

    bool isClearSE = false;

	// unity method ****************************************************

	void Start()
	{
		mTouchManager =  SingletonMonoBehaviour<TouchManager>.GetInstance();
	}

	void Update()
	{
        Transform tapped = mTouchManager.TappedTransform();
        if (tapped != null)
        {
            foreach (CharCtrl charCtrl in _charCtrls)
            {
                charCtrl.checkTapped(tapped);
            }

            checkAnswer();
        }
            

	}
    void checkAnswer()
    {
        //正解
        for (var i = 0; i < _charCtrls.Length; ++i)
        {
            // Each wheel must sit one code below its answer entry: for d (100) the wheel must show
            // c (99).
            if (_charCtrls[i]._charCnt != mAnswerCodes[i] - 1)
            {
                _wasOpen = false;
                isClearSE = true;
                return;
            }
        }

        if (isClearSE)
        {
            isClearSE = false;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        }

        _wasOpen = true;
    }
}
