using UnityEngine;

public class St035Chars : MonoBehaviour {
	public St035Char[] _chars = new St035Char[3];
	public string[] _answers = new string[3];

	private bool mWkFlg1, mWkFlg2;

	[HideInInspector]
	public bool _wasOpen {
		// Plays the solved sound only on the frame the answer first becomes right.
		get {
			mWkFlg1 = checkAnswer();
			if (mWkFlg1 && !mWkFlg2) SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
			mWkFlg2 = mWkFlg1;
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
