/*
 * Shows one lowercase letter that the upper and lower buttons step forward or back through a to z
 * with wraparound, playing a click on each step. After every step it asks the shared St059Shutter
 * to re-check, which can read this button through tryCheckAnswer; taps are ignored once the
 * shutter's _wasOpen is set.
 */
using UnityEngine;

public class St059NumButton : MonoBehaviour 
{
    public string _defChar = "p";
    public St059Shutter _shutter;
    public TextMesh _char;
    public Transform _btnUpper;
    public Transform _btnLower;

    public string _answerChar;

    // Local value *****************************************************
	TouchManager mTouchManager;
    int mCharCode;

	void Start()
	{
		mTouchManager =  SingletonMonoBehaviour<TouchManager>.GetInstance();
        _char.text = _defChar;
        // Kept as a character code so taps can step it with ++ and --; the default p starts it at
        // 112.
        mCharCode = _defChar[0];		
	}

	void Update()
	{
        if (!_shutter._wasOpen)
        {
            if (mTouchManager.IsTapped(_btnUpper))
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

                ++mCharCode;
                if (mCharCode > 'z')
                {
                    mCharCode = 'a';
                }
                setChar();

            }
        
            else if (mTouchManager.IsTapped(_btnLower))
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

                --mCharCode;
                if (mCharCode < 'a')
                {
                    mCharCode = 'z';
                }
                setChar();
            }        
        }
	}
    void setChar()
    {
        _char.text = ((char)mCharCode).ToString();
        _shutter.checkAnswer();
    }
    public bool tryCheckAnswer()
    {
        // Only the first character of each string is compared.
        return _char.text[0] == _answerChar[0];
    }
}
