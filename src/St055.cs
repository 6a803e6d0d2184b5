/*
 * Runs a TV memory puzzle over five rounds by default, and St055 hides its cover once St055TV sets
 * _wasOpen. Tapping the switch turns the TV on and shows the current round's image for 4 s.
 * screenOff then hides the image and opens the buttons. Tapping the round's indices in order
 * completes the round, lights a lamp and shows the next image for 2 s. A wrong tap turns the TV
 * off and needs the switch again, keeping the round count. After the last round the final image
 * stays up and _wasOpen is set.
 */
using System;
using UnityEngine;

public class St055 : StageBase {
	
	public St055TV _tv;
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




public class St055TV : MonoBehaviour
{
	
	private TouchManager mTouchManager = null;											//タッチイベント取
	
	[HideInInspector]
	public bool _wasOpen = false;
	[Serializable]
	public class AnswerCtrl														//解答用クラス
	{
		public int[] answerNum;												//正解はこの番号で格納された画像の順番
		
	}


	/// <summary>
	/// One answer per round; each entry's answerNum lists touchButton indices in the order they
	/// must be tapped.
	/// </summary>
	public AnswerCtrl[] _answerCtrl = new AnswerCtrl[5];						//解答	
	public GameObject[] _screens = new GameObject[5];						//画像

	public Transform _switch;												//スイッチのオブジェクト
	public GameObject _switchOn;											//スイッチをONにしたときのオブジェクト
	public GameObject[] _CountLamp;											//回数表示ランプ
	
	private bool mIsTVOn = false;											//ボタンが押せるフラグ
	private int mClearCnt = 0;												//現在のクリアカウント
	private bool mTouchButton = false;										//ボタンが光る
	
	public GameObject[] touchButton;										//ボタン
	private int mAnswerCount = 0;											//解答番号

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
		screenOff ();
	}	

	void screenOff()
	{
		for (int i = 0; i < _screens.Length; i++) {
			_screens [i].SetActive (false);
			// mTouchButton is only set inside this loop, so it stays unchanged when _screens is
			// empty.
			mTouchButton = true;
		}
	}
	
	/// <summary>
	/// タップが押していいかどうかを判定
	/// </summary>
	void Update()
	{
		// The switch reacts only while the TV is off and the puzzle is unsolved, so switch taps
		// during a round are ignored.
		if (mTouchManager.IsTapped (_switch) && !_wasOpen && !mIsTVOn) { 	// 自分自身を正しくタップしたかどうか
			mIsTVOn=!mIsTVOn;		// ボタンをタップさせるの切り替え
			_switchOn.SetActive( mIsTVOn );
			if( mIsTVOn ) {
				// TV ON SE
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.REMOCON);

				mAnswerCount = 0;
				mTouchButton=false;
				setScreen();
				// Input stays closed for the 4 s the image is shown, and screenOff then sets
				// mTouchButton.
				Invoke( "screenOff", 4.0f );
			}    
			
			else{
				for (int i = 0; i < touchButton.Length; i++) {
					// オフした押したボタンを消す
					touchButton [i].GetComponent<SpriteRenderer> ().enabled = false;
				}
				setScreen();
			}
		}
		
		if (mIsTVOn && mTouchButton && !_wasOpen) {							// mTouchButtonがtrueならボタンが押せる
			bool buttons_tapped = false;
			
			for (int i = 0; i < touchButton.Length; i++) {			// チャイルド数分実行
			if (mTouchManager.IsTapped (touchButton [i].transform)) {	// タッチされたか
				buttons_tapped = true;
				}
			}
			
			if (buttons_tapped) {									// ボタンがタッチされたら
				
				// クリック音再生
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
				
				// Any button tap plays the click, but only a tap on the next expected index
				// advances; any other button counts as wrong.
				if (mTouchManager.IsTapped (touchButton [_answerCtrl [mClearCnt].answerNum [mAnswerCount]].transform)) {	// タッチされたオブジェクトが正解ならば
					touchButton [_answerCtrl [mClearCnt].answerNum [mAnswerCount]].GetComponent<SpriteRenderer> ().enabled = true;	// 光っているボタンを光らせる
					mAnswerCount++;																								// 正解番号のをすすめる
					if (mAnswerCount == _answerCtrl [mClearCnt].answerNum.Length) {												// 正解しきったら
						SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.LINKTILE);						// リンクタイルに成功したsec再生
						mClearCnt++;																							// クリアカウントをすすめる
						mAnswerCount = 0;																						// 正解回数を0にする
	 					for (int j = 0; j < touchButton.Length; j++) {															// チャイルド数ぶん実行
							touchButton [j].GetComponent<SpriteRenderer> ().enabled = false;											// 光っているボタンを消す
						}
						mTouchButton = false;
						setScreen();
						// Input reopens 2 s after a completed round, once the next round's image,
						// shown by setScreen, has been hidden again.
						Invoke ("screenOff",2.0f);
						if (mClearCnt == _answerCtrl.Length) {																	// クリアしたならば
							// クリア音再生
							SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
							// The last image stays shown.
							CancelInvoke("screenOff");
							_wasOpen = true;
						}
					}
				} else {																										// タッチされたオブジェクトが不正解ならば
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ERROR);							// answers_fail音
					mAnswerCount = 0;
					for (int j = 0; j < touchButton.Length; j++) {																// チャイルド数ぶん実行
						touchButton [j].GetComponent<SpriteRenderer> ().enabled = false;											// ボタンの画像を消す
					}
					// Turns the TV off; the round count survives, so the next switch tap shows the
					// same round's image again.
					mIsTVOn = !mIsTVOn;
					_switchOn.SetActive( mIsTVOn );
					setScreen();
					screenOff ();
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
		for( int i=0; i<_screens.Length; ++i ) {			// 画面表示用のオブジェクトの数だけ繰り返し
			// Shows only the current round's screen: with mClearCnt at 2, screen 2 is active and,
			// below, lamps 0 and 1 are lit. _CountLamp is indexed up to _screens.Length, so it
			// needs at least that many entries.
			_screens[i].SetActive( i == mClearCnt );		// 現在のクリアカウント区外は表示しない
			_CountLamp[i].SetActive( false );				// ランプをすべてOFFにして
		}
		
		// ランプをONにする
		int j = 0;
		while( j < mClearCnt ) {							// ランプを点灯させる
			_CountLamp[j].SetActive( true );
			j++;
		}
		
		// After the last round mClearCnt equals the screen count, so no index matched above and
		// the last screen is shown here.
		if (mClearCnt == _screens.Length) {					// クリアカウントがスクリーンの数と同じならば
			_screens[_screens.Length-1].SetActive( true );	// パズルクリア時に最後の画像を表示
		}
	}
	
}
