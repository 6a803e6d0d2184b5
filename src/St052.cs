/*
 * Runs a TV memory puzzle over three rounds by default, and St052 hides its cover once St052TV
 * sets _wasOpen. Tapping the switch plays the current round's sequence, lighting screen panels one
 * by one through chained Invoke calls. When playback ends, screenOff opens the buttons, and the
 * player must tap the same indices in order. A full match lights one more lamp and returns the TV
 * to idle. A miss resets progress within the round and needs the switch again, while the round
 * count is kept.
 */
using System;
using UnityEngine;

public class St052Panel : MonoBehaviour
{
	public Sprite[] _sprite;
	
}

public class St052 : StageBase {
	
	public St052TV _tv;
	public GameObject _cover;
	
	
	// Update is called once per frame
	protected override void Update ()
	{
		base.Update();
		_cover.SetActive( !clearFlg() );
	}
	
	
	/// <summary>
	/// シーンクリアー判定.
	/// </summary>
	/// <returns><c>true</c>, シーンクリアー, <c>false</c> クリアまだ.</returns>
	public override bool clearFlg ()
	{
		return _tv._wasOpen;
	}
}

public class St052TV : MonoBehaviour
{
	
	private TouchManager mTouchManager = null;											//タッチイベント取
	
	[HideInInspector]
	public bool _wasOpen = false;
	[Serializable]
	public class AnswerCtrl														//解答用クラス
	{
		/// <summary>
		/// Indices into screenPanel and touchButton, in the order they are shown and must be
		/// tapped; answerCourse reads 15 entries, so each round needs at least that many.
		/// </summary>
		public int[] answerNum;												//正解はこの番号で格納された画像の順番
		
	}


	public AnswerCtrl[] _answerCtrl = new AnswerCtrl[3];						//解答	
	
	public Transform _switch;												//スイッチのオブジェクト
	public GameObject _switchOn;											//スイッチをONにしたときのオブジェクト
	public GameObject[] screenPanel;										//画面表示用
	public GameObject[] _CountLamp;											//回数表示ランプ
	
	private bool mIsTVOn = false;											//ボタンが押せるフラグ
	private int mClearCnt = 0;												//現在のクリアカウント
	private bool mTouchButton = false;										//ボタンが光る
	
	public GameObject[] touchButton;										//ボタン
	private int mAnswerCount = 0;											//解答番号

	public Sprite[] _sprite1_2;

	/// <summary>
	/// 画像を切り替える
	/// </summary>
	void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance ();
		setScreen();
		_switchOn.SetActive( false );
		
		for (int i = 0; i < touchButton.Length; i++) {
			touchButton[i].GetComponent<SpriteRenderer> ().enabled = false;
		}
		
		for (int i = 0; i < touchButton.Length; i++) {
			screenPanel[i].GetComponent<SpriteRenderer> ().enabled = false;
		}
	}	

	void screenOff()
	{
		mTouchButton = true;
		for (int i = 0; i < touchButton.Length; i++) {
			screenPanel[i].GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	int courseCount = 0;

	void answerCourse()
	{

		// Hides the panel lit on the previous step, so only one panel shows at a time.
		if (courseCount > 0) {
			screenPanel [_answerCtrl [mClearCnt].answerNum [courseCount-1]].GetComponent<SpriteRenderer> ().enabled = false;
		}

		screenPanel [_answerCtrl [mClearCnt].answerNum [courseCount]].GetComponent<SpriteRenderer> ().enabled = true;

		courseCount++;
		// Steps 0 to 14 run 0.2 s apart and input opens 0.3 s after the last one, so playback
		// lasts about 3.1 s.
		if (courseCount < 15) {
			Invoke ("answerCourse", 0.2f);
		} else {
			Invoke ("screenOff", 0.3f);
		}
	}

	/// <summary>
	/// Called 0.5 s after a round is completed; clearing mIsTVOn here is what lets the switch start
	/// the next round.
	/// </summary>
	void touchOff()
	{
		for (int i = 0; i < touchButton.Length; i++) {
			touchButton[i].GetComponent<SpriteRenderer> ().enabled = false;
		}

		mIsTVOn = false;
	}

	
	/// <summary>
	/// タップが押していいかどうかを判定
	/// </summary>
	void Update()
	{
		if (mTouchManager.IsTapped (_switch) && !_wasOpen && !mIsTVOn) { 	// 自分自身を正しくタップしたかどうか
			courseCount = 0;
			mIsTVOn=true;		// ボタンをタップさせるのON
			mTouchButton = false;
			setScreen();
			// Invoke only schedules answerCourse, so the loop below resets each panel's sprite and
			// hides it before the first panel is lit.
			Invoke("answerCourse",0f);

			for (int i = 0; i < touchButton.Length; i++) {
				screenPanel[i].GetComponent<SpriteRenderer> ().enabled = false;
				// Rounds 0 and 1 use one shared sprite for every panel and button; later rounds
				// use each object's own St052Panel sprite.
				if (mClearCnt == 0) {
					screenPanel [i].GetComponent<SpriteRenderer> ().sprite = _sprite1_2 [0];
					touchButton [i].GetComponent<SpriteRenderer> ().sprite = _sprite1_2 [0];
				} else if (mClearCnt == 1) {
					screenPanel [i].GetComponent<SpriteRenderer> ().sprite = _sprite1_2 [1];
					touchButton [i].GetComponent<SpriteRenderer> ().sprite = _sprite1_2 [1];
				} else {
					screenPanel [i].GetComponent<SpriteRenderer> ().sprite = screenPanel [i].GetComponent<St052Panel> ()._sprite [0];
					touchButton [i].GetComponent<SpriteRenderer> ().sprite = touchButton [i].GetComponent<St052Panel> ()._sprite [0];
				}
			}
		
		
		}
		
		// Input depends only on mTouchButton, which screenOff sets at the end of playback; mIsTVOn
		// is not checked here.
		if (mTouchButton && !_wasOpen) {							// mTouchButtonがtrueならボタンが押せる
			bool buttons_tapped = false;
			
			for (int i = 0; i < touchButton.Length; i++) {			// チャイルド数分実行
			if (mTouchManager.IsTapped (touchButton [i].transform)) {	// タッチされたか
				buttons_tapped = true;
				}
			}
			
			if (buttons_tapped) {									// ボタンがタッチされたら
				
				// クリック音再生
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
				
				// Any button tap plays the click, but progress moves only when the tap lands on
				// the next expected button; any other button counts as wrong.
				if (mTouchManager.IsTapped (touchButton [_answerCtrl [mClearCnt].answerNum [mAnswerCount]].transform)) {	// タッチされたオブジェクトが正解ならば
					touchButton [_answerCtrl [mClearCnt].answerNum [mAnswerCount]].GetComponent<SpriteRenderer> ().enabled = true;
					mAnswerCount++;																								// 正解番号のをすすめる
					if (mAnswerCount == _answerCtrl [mClearCnt].answerNum.Length) {												// 正解しきったら
						SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.LINKTILE);						// リンクタイルに成功したsec再生
						mClearCnt++;																							// クリアカウントをすすめる
						mAnswerCount = 0;																						// 正解回数を0にする
						mTouchButton = false;																					// ボタンタッチを無効にする
						setScreen();
						Invoke ("touchOff",0.5f);
						// With three answer sets, completing the third round sets _wasOpen, which
						// stops both switch and button handling.
						if (mClearCnt == _answerCtrl.Length) {																	// クリアしたならば
							_wasOpen = true;
							// クリア音再生
							SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
						}
					}
				} else {																										// タッチされたオブジェクトが不正解ならば
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ERROR);							// answers_fail音
					mAnswerCount = 0;
					for (int j = 0; j < touchButton.Length; j++) {																// チャイルド数ぶん実行
						touchButton [j].GetComponent<SpriteRenderer> ().enabled = false;											// ボタンの画像を消す
					}
					// mClearCnt is kept, so only the position within the round resets, and the
					// switch must replay the same round's sequence.
					mIsTVOn = false;
					mTouchButton = false;
					setScreen();
				}
			}
		}
	}
	
	/// <summary>
	/// ランプの点灯個数及び画面表示を変える
	/// </summary>
	void setScreen()
	{
		// ランプをすべてOFFにして
		for( int i=0; i<3; ++i ) {// ランプをすべてOFFにして
			// The lamp loop is fixed at three, so _CountLamp needs at least three entries; with
			// mClearCnt at 2, lamps 0 and 1 end up on and lamp 2 off.
			_CountLamp[i].SetActive( false );
		}
		
		// ランプをONにする
		int j = 0;
		while( j < mClearCnt ) {// ランプを点灯させる
			_CountLamp[j].SetActive( true );
			j++;
		}
	}

}
