using UnityEngine;

public class St067Buttons : MonoBehaviour 
{
	// Local value *****************************************************
	public St067Button[] _buttons = new St067Button[5];

	[HideInInspector]
	public bool _wasOpen;

	TouchManager mTouchManager;

	public Sprite _deactive, _active;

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
                // These buttons play no tap sound here.
                if (!mTouchManager.IsTapped(_buttons[i].transform))continue;

                _buttons[i].countUp();

                if (mPhase == 0 && tryCheckTrue()) toNextPhase();
                else if (mPhase == 1)
                {
					if (tryCheckTrue())
					{
						// The last button only shows a status digit and is left out of
						// tryCheckTrue.
						_buttons[4]._text.text = "2";
						for (var j = 0; j < (_buttons.Length - 1); j ++)
						{
							_buttons[j].correct();
						}
						_wasOpen = true;
					}
					else
					{
						_buttons[4]._text.text = "3";
					}
                }

                break;
            }
        }
        
	}

	bool tryCheckTrue()
    {
        // Checks every button except the last.
        for (var i = 0; i < _buttons.Length - 1; ++i)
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
        foreach(St067Button button in _buttons)
        {
            button.nextPhase();
        }
    }
}
