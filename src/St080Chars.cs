/*
 * Letter dials checked against an answer. Each frame a tapped transform goes to every CharCtrl,
 * which steps its code when the tap hits its up or down button, and then checkAnswer updates
 * _wasOpen.
 */
using UnityEngine;

public class St080Chars : MonoBehaviour
{
	[System.Serializable]
	public class CharCtrl
	{
		private const int START_CHAR_OFFSET = 97;
		private const int CHAR_CNT_MAX = 26;
		public TextMesh _text;
		public Transform _btnUp, _btnDown;
		[HideInInspector] public int _charCnt = START_CHAR_OFFSET;

		public void checkTapped(Transform iTapped)
		{
			if(_btnUp == iTapped) {
				SoundManager.GetInstance().PlaySE(SE.TAP_FRAME);
				_charCnt++;
				// Codes cycle through 26 values starting at START_CHAR_OFFSET and wrap at both
				// ends.
				if(_charCnt >= START_CHAR_OFFSET +CHAR_CNT_MAX) {
					_charCnt = START_CHAR_OFFSET;
				}
				_text.text = ((char)_charCnt).ToString();
			}
			else if(_btnDown == iTapped) {
				SoundManager.GetInstance().PlaySE(SE.TAP_FRAME);
				_charCnt--;
				if(_charCnt < START_CHAR_OFFSET) {
					_charCnt = START_CHAR_OFFSET +CHAR_CNT_MAX -1;
				}
				_text.text = ((char)_charCnt).ToString();
			}
		}
	}
	[HideInInspector] public bool _wasOpen;
	public CharCtrl[] _charCtrls = new CharCtrl[5];
	private TouchManager mTouchManager;
	private int[] mAnswerCodes = new int[]{105, 109, 113};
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
			foreach(CharCtrl cc in _charCtrls) {
				cc.checkTapped(tapped);
			}
			checkAnswer();
		}
	}
	private void checkAnswer()
	{
		for(int i=0; i<_charCtrls.Length; i++)
		{
			// A dial matches when its code is one less than its answer code. A mismatch clears
			// _wasOpen and arms the sound, which then plays once on the tap that completes the
			// answer.
			if(_charCtrls[i]._charCnt != mAnswerCodes[i] -1)
			{
				_wasOpen = false;
				isClearSE = true;
				return;
			}
		}
		if(isClearSE)
		{
			isClearSE = false;
			SoundManager.GetInstance().PlaySE(SE.TRUE_DOT);
		}
		_wasOpen = true;
	}
}
