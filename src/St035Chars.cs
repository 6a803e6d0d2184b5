using UnityEngine;

/// <summary>
/// Compares each dial's letter with the string at the same index of _answers.
/// </summary>
public class St035Chars : MonoBehaviour {
	public St035Char[] _chars = new St035Char[3];
	public string[] _answers = new string[3];

	private bool mIsOpen, mPrevIsOpen;

	[HideInInspector]
	public bool _wasOpen {
		get {
			// The clear sound plays only on the read where the answer first becomes right, since
			// mPrevIsOpen remembers the previous read.
			mIsOpen = checkAnswer();
			if (mIsOpen && !mPrevIsOpen) SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
			mPrevIsOpen = mIsOpen;
			return checkAnswer();
		}
	}

	private bool checkAnswer() {
		for (int i = 0; i < _chars.Length; i++) {
			if (_chars[i]._char != _answers[i]) return false;
		}
		return true;
	}
}
