/*
 * One letter dial that steps through lowercase a to z with an up and a down button, showing the
 * letter in _text.
 */
using UnityEngine;

public class St035Char : MonoBehaviour {
	public TextMesh _text;
	public Transform _btnUpper;
	public Transform _btnLower;

	public string _char {
		get {
			return _text.text;
		}
	}

	/// <summary>
	/// 97 is the character code of a, and 26 letters run up to 122, which is z.
	/// </summary>
	private const int START_CHAR_OFFSET = 97;
	private const int CHAR_CNT_MAX = 26;

	private TouchManager mTouchManager;
	private int mCharCnt;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		// The counter starts from the first character already in the text.
		mCharCnt = _char[0];
	}
	
	// Update is called once per frame
	void Update () {
		if (mTouchManager.IsTapped(_btnUpper)) {
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
			mCharCnt++;
			// Past z wraps to a, and below a wraps to z; if both buttons are tapped in one frame,
			// only the up button counts.
			if (mCharCnt >= (START_CHAR_OFFSET + CHAR_CNT_MAX)) mCharCnt = START_CHAR_OFFSET;
			_text.text = ((char)mCharCnt).ToString();
		}
		else if (mTouchManager.IsTapped(_btnLower)) {
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
			mCharCnt--;
			if (mCharCnt < START_CHAR_OFFSET) mCharCnt = START_CHAR_OFFSET + CHAR_CNT_MAX - 1;
			_text.text = ((char)mCharCnt).ToString();
		}

	}
}
