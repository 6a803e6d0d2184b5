using UnityEngine;

/// <summary>
/// A five-letter combination lock. Each dial steps through a to z with an up and a down button.
/// Taps go to every dial and then to checkAnswer only while the lock is closed. Once all five dials
/// match, _wasOpen latches true, because Update stops handling taps.
/// </summary>
public class St025Chars : MonoBehaviour
{
	[HideInInspector]
	public bool				_wasOpen;
	public St025CharCtrl[]	_charCtrls = new St025CharCtrl[5];

	private TouchManager	mTouchManager;
	/// <summary>
	/// Like the four-letter lock, each code is one past the letter that must be shown.
	/// </summary>
	private int[]			mAnswerCodes = new int[] { 'i', 'f', 'm', 'm', 'p' };

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}

	private void Update()
	{
		if(!_wasOpen)
		{
			Transform tapped = mTouchManager.TappedTransform();

			if(tapped != null)
			{
				foreach(St025CharCtrl ctrl in _charCtrls)
					ctrl.checkTapped(tapped);

				checkAnswer();
			}
		}
	}

	private void checkAnswer()
	{
		for(int i = 0; i < _charCtrls.Length; i++)
		{
			//回答が違ったら処理を抜ける
			if(_charCtrls[i]._charCnt != (mAnswerCodes[i] - 1))
			{
				_wasOpen = false;
				return;
			}
		}

		//回答が全て正しかったらクリア

		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		_wasOpen = true;
	}

	[System.Serializable]
	public class St025CharCtrl
	{
		private const int	START_CHAR_OFFSET = (int)'a';
		private const int	CHAR_CNT_MAX = 26;

		public TextMesh		_text;
		public Transform	_btnUp;
		public Transform	_btnDown;

		[HideInInspector]
		public int			_charCnt = START_CHAR_OFFSET;

		public void checkTapped(Transform iTapped)
		{
			if(iTapped == _btnUp)
			{
				//ボタン押下時のSE
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

				_charCnt++;

				if(_charCnt >= ((int)'z' + 1))
					_charCnt = START_CHAR_OFFSET;

				char c = (char)_charCnt;
				_text.text = c.ToString();
			}
			else if(iTapped == _btnDown)
			{
				//ボタン押下時のSE
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

				_charCnt--;

				if(_charCnt < START_CHAR_OFFSET)
					_charCnt = ((int)'z' + 1) - 1;

				char c = (char)_charCnt;
				_text.text = c.ToString();
			}
		}
	}
}
