/*
 * Reports the puzzle solved only while every St060Button matches; reading _wasOpen reruns the
 * check, and isClearSE lets the clear sound play once each time the check goes from unsolved to
 * solved.
 */
using UnityEngine;

public class St060Buttons : MonoBehaviour 
{
	// Local value *****************************************************
	public St060Button[] _buttons = new St060Button[5];

	private bool isClearSE = true;

	[HideInInspector]
	public bool _wasOpen
    {
        get{return tryCheckClear();}
    }

	public bool tryCheckClear()
	{
		for (var i = 0; i < _buttons.Length; ++i)
        {
			if (!_buttons[i]._isTrue)
            {
				isClearSE = true;
				return false;
            }
        }

		if (isClearSE)
		{
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}

		return true;
    }
}
