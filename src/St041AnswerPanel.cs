/*
 * Steps through three answer sequences for the button pad. Each solved sequence hides the matching
 * lock object and pauses input until something sets _isActive again; the last one hands the pad
 * null.
 */
using UnityEngine;

public class St041AnswerPanel : MonoBehaviour {

	public GameObject[]		_panels = new GameObject[3];
	public GameObject[]		_locked = new GameObject[3];

	public Transform[]		_answer1;
	public Transform[]		_answer2;
	public Transform[]		_answer3;

	public St041Buttons		_buttons;

	//回答
	private Transform[][]	mAnswers;
	private int				mAnswerCnt;

	//initialize
	void Start () {
		_buttons.setAnswer (_answer1);

		mAnswers	= new Transform[3][];
		mAnswers [0] = _answer1;
		mAnswers [1] = _answer2;
		mAnswers [2] = _answer3;
	}

	//クリア判定
	public bool tryChangeToNext(){
		_isActive = false;
		_locked[mAnswerCnt].SetActive (false);
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(29);
		mAnswerCnt++;
		// Returns false after the third sequence, which St041Buttons takes to mean the box is
		// open.
		if (mAnswerCnt < mAnswers.GetLength (0)) {
			_buttons.setAnswer (mAnswers [mAnswerCnt]);
			return true;
		} else {
			_buttons.setAnswer (null);
			return false;//最後の解
		}
	}
	public bool _isActive = true;
}
