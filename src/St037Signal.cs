/*
 * Alternates two sprites every 90 frames while the stage is unsolved, then keeps blue lit and red
 * hidden once the stage reports clear.
 */
using UnityEngine;

public class St037Signal : MonoBehaviour {

	const int INTERVAL = 180;

	public St037			_stageCtrl;
	public SpriteRenderer	_red;
	public SpriteRenderer	_blue;

	private int				mCnt;

	void Start () {
		change ();
	}
	
	void Update () {
		if (!_stageCtrl.clearFlg()) {
			if (mCnt % INTERVAL == 0 || mCnt % INTERVAL == INTERVAL / 2) {
				change ();
			}
			mCnt++;
		} else {
			_blue.color = Color.white;
			_red.color = Color.clear;
		}
	}

	/// <summary>
	/// At counts of 0 (mod 180) red hides and blue shows; at 90 the reverse happens.
	/// </summary>
	void change () {
		if (mCnt % INTERVAL == 0) {
			_red.color = Color.clear;
		} else {
			_red.color = Color.white;
		}
		if (mCnt % INTERVAL == INTERVAL / 2) {
			_blue.color = Color.clear;
		} else {
			_blue.color = Color.white;
		}
	}

}
