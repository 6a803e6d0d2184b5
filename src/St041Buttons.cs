/*
 * Checks taps on the button pad against the current answer sequence from St041AnswerPanel, one
 * step per tap, and sets _wasOpen when the final sequence is complete. Input is ignored while no
 * sequence is set or the answer panel is inactive.
 */
using UnityEngine;

public class St041Buttons : MonoBehaviour {

	private TouchManager		mTouchManager;
	private Transform			mTapped;

	public St041Button[]		_buttons = new St041Button[4];
	[HideInInspector]
	public bool					_wasOpen;

	public St041AnswerPanel		_answerPanel;

	private int					mAnswerCnt;
	public void setAnswer(Transform[] iAnswer){
		mAnswer = iAnswer;
	}

	
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}
	
	private Transform[] mAnswer;
	void Update () {
		if (mTouchManager.IsTapped()) {
			mTapped = mTouchManager.TappedTransform();//hit
			if(mTapped != null && mAnswer!=null && _answerPanel._isActive){//誤反応回避

				//どのボタンが押されているか
				for(int sx=0; sx<_buttons.Length;sx++){
					if(mTapped == _buttons[sx].transform){
						
						//正解ならば規定値に加算
						if(checkAnswer(mTapped)){
							mAnswerCnt++;
							
							//最後の解に
							if(mAnswer.Length<=mAnswerCnt){
								if(_answerPanel.tryChangeToNext()){
									mAnswerCnt=0;
								}else{
									//ハコクリア
									_wasOpen=true;
								}
							}
						}else{
							// A wrong tap restarts the current sequence: at step 2 of 3, the next
							// tap must match element 0 again.
							mAnswerCnt=0;
						}
					
					}
				}
			}
		}
	}
	
	
	//正解判定
	private bool checkAnswer(Transform iTapped){

		//ミスならfalse。
		if (mAnswer[mAnswerCnt] == iTapped) {
			return true;
		} else {
			return false;
		}
	}
	
}
