/*
 * Runs a two-phase code: a tap on a button counts it up, and once all buttons match their first
 * targets every button moves to the second phase and restarts from 0. When all match the second
 * targets, _wasOpen is set, the clear sound plays and further taps are ignored.
 */
using UnityEngine;

public class St064Buttons : MonoBehaviour 
{
	// Local value *****************************************************
	public St064Button[] _buttons = new St064Button[3];

	[HideInInspector]
	public bool _wasOpen;

	TouchManager mTouchManager;

    int mPhase;

	// unity method ****************************************************
	void Start()
	{
		mTouchManager =  SingletonMonoBehaviour<TouchManager>.GetInstance();
	}

	void Update()
	{
		if (!_wasOpen)
        {
            for (var i = 0; i < _buttons.Length; ++i)
            {
                // Only the first tapped button is handled each frame, because of the break after
                // it.
                if (!mTouchManager.IsTapped(_buttons[i].transform))continue;
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

                _buttons[i].countUp();

                // The phase-0 check runs only after a tap, so the phase changes on the tap that
                // completes the first code.
                if (mPhase == 0 && tryCheckTrue()) toNextPhase();
                else if (mPhase == 1)
                {
                    _wasOpen = tryCheckTrue();

					if (_wasOpen)
					{
						SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
					}
                }

                break;
            }
        }
        
	}

    bool tryCheckTrue()
    {
        for (var i = 0; i < _buttons.Length; ++i)
        {
            if (!_buttons[i]._isTrue)
            {
                return false;
            }
        }
        return true;

    }
    void toNextPhase()
    {
        mPhase ++;
        foreach (St064Button button in _buttons)
        {
            button.nextPhase();
        }
    }
}
