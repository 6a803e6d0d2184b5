/*
 * A four-letter combination lock. Each CharCtrl steps its letter through a to z with an up and a
 * down button. On every frame that has a tap, the tapped transform goes to each dial, and then all
 * dials are checked against mAnswerCodes. _wasOpen follows the result of each check, so changing a
 * dial after solving clears it again.
 */
using UnityEngine;

public class St024Chars : MonoBehaviour
{
	public bool				_wasOpen;
	public CharCtrl[]	_charCtrls = new CharCtrl[4];

	private TouchManager	mTouchManager;
	/// <summary>
	/// Each stored code is one past the letter the dial must show.
	/// </summary>
	private int[]			mAnswerCodes = new int[] { 'q', 'j', 'o', 'l' };
	private bool isClearSE;

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}

	private void Update()
	{
		Transform tapped = mTouchManager.TappedTransform();

		if(tapped != null)
		{
			foreach(CharCtrl ctrl in _charCtrls)
				ctrl.checkTapped(tapped);

			checkAnswer();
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
				// A failed check arms isClearSE. The clear sound then plays only once on the first
				// success after a failure, not on every later tap that keeps the answer right.
				isClearSE = true;
				return;
			}
		}


		//前のフレームで失敗してたらフラグを倒してSE再生
		if (isClearSE) {
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE (SoundManager.SEID.CLEAR);
		}
		//回答が全て正しかったらクリア
		_wasOpen = true;

	}

	[System.Serializable]
	public class CharCtrl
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

				// Stepping up past 'z', which is 122, wraps back to 'a'.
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

				// Stepping down below 'a' wraps to 'z'.
				if(_charCnt < START_CHAR_OFFSET)
					_charCnt = ((int)'z' + 1) - 1;

				char c = (char)_charCnt;
				_text.text = c.ToString();
			}
		}
	}
}
