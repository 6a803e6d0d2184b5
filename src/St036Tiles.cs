using UnityEngine;

public class St036Tiles : MonoBehaviour {
	public St036Tile[] _tiles;
	public SpriteRenderer[] _answers = new SpriteRenderer[4];

	private bool mWkFlg1, mWkFlg2;

	public bool _wasOpen {
		get {
			mWkFlg1 = checkAnswer();
			if (mWkFlg1 && !mWkFlg2) SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
			mWkFlg2 = mWkFlg1;
			return mWkFlg1;
		}
	}

	/// <summary>
	/// Right only when exactly the answer tiles are black: each black tile must be an answer and no
	/// answer tile may be left off.
	/// </summary>
	private bool checkAnswer() {
		for (int i = 0; i < _tiles.Length; i++) {
			if (_tiles[i]._black.enabled) {
				bool wkIs = false;
				for (int j = 0; j < _answers.Length; j++) {
					if (_tiles[i]._black == _answers[j]) {
						wkIs = true;
						break;
					}
				}
				if (!wkIs) return false;
			}
			else {
				for (int j = 0; j < _answers.Length; j++) {
					if (_tiles[i]._black == _answers[j]) return false;
				}
			}
		}
		return true;
	}

}
