/*
 * Decides whether the tile pattern is right: each tile whose black overlay is one of _answers must
 * be showing it, and every other tile must not. St036Tile toggles the overlays and stops once this
 * reports open.
 */
using UnityEngine;

public class St036Tiles : MonoBehaviour {
	public St036Tile[] _tiles;
	public SpriteRenderer[] _answers = new SpriteRenderer[4];

	private bool mIsOpen, mPrevIsOpen;

	public bool _wasOpen {
		get {
			mIsOpen = checkAnswer();
			// The clear sound plays only on the read where the pattern first turns right.
			if (mIsOpen && !mPrevIsOpen) SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
			mPrevIsOpen = mIsOpen;
			return mIsOpen;
		}
	}

	private bool checkAnswer() {
		for (int i = 0; i < _tiles.Length; i++) {
			if (_tiles[i]._black.enabled) {
				bool wkIsAnswer = false;
				for (int j = 0; j < _answers.Length; j++) {
					if (_tiles[i]._black == _answers[j]) {
						wkIsAnswer = true;
						break;
					}
				}
				if (!wkIsAnswer) return false;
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
