/*
 * Runs a letter-dial puzzle. Each St056Chars dial cycles through 26 character codes with its up
 * and down buttons. After every tap, all dials are checked against stored codes. St056 shows its
 * cover until they match, and because the check repeats on each tap, moving a dial away brings the
 * cover back.
 */
using System;
using UnityEngine;

public class St056 : StageBase {
	
	public St056Chars _chars;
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
		return _chars._wasOpen;
	}
}

public class St056Chars : MonoBehaviour
{
	[HideInInspector]
	public bool _wasOpen = false;
	[Serializable]
	public class CharCtrl 
	{
		private const int START_CHAR_OFFSET = 97;					// 'a'のコード値
		private const int CHAR_CNT_MAX = 26;						// 一文字の幅
		public TextMesh _text;										// テキストのオブジェクト
		public Transform _btnUp;									// 上にスライドさせるボタン
		public Transform _btnDown;									// 下にスライドさせるボタン
		
		[HideInInspector]
		public int _charCnt = START_CHAR_OFFSET;					// アルファベット順での番号
		public void checkTapped( Transform iTapped )
		{
			
			if( iTapped == _btnUp ) {								// 上にすすめるボタンが押された
				// ボタンタップSE再生
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
				
				_charCnt++;											// 一つ進める
				// Wraps upward: 122 plus one becomes 97.
				if( _charCnt >= START_CHAR_OFFSET + CHAR_CNT_MAX ) {	// zを超えたら
					_charCnt = START_CHAR_OFFSET;					// aに戻す
				}
				_text.text = ((Char)_charCnt).ToString();
				
			} else if( iTapped == _btnDown ) {						// 下に戻るボタンが押された
				// ボタンタップSE再生
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
				
				_charCnt--;
				// Wraps downward: 97 minus one becomes 122.
				if( _charCnt < START_CHAR_OFFSET ) {				// aを超えたら
					_charCnt = START_CHAR_OFFSET + CHAR_CNT_MAX - 1;	// zに戻す
				}
				_text.text = ((Char)_charCnt).ToString();
			}
		}
		
	}
	
	public CharCtrl[] _charCtrls = new CharCtrl[5];
	private TouchManager mTouchManager = null;							// tap
	private int[] mAnswerCodes = { 99, 116, 112 };						// ABC分のアスキーコードでの答え
	private bool isClearSE = false;

	/// <summary>
	/// テキストをセット
	/// </summary>
	void Start ()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

	}
	
	/// <summary>
	///	タッチされたかどうかを判定
	/// </summary>
	void Update ()
	{
		var tapped = mTouchManager.TappedTransform ();					// 押されたオブジェクトを取得.
		if( tapped != null ) {											// 押されたオブジェクトがnullでないとき
			// Every dial sees the tap, and each dial ignores taps that are not on its own two
			// buttons.
			foreach( var charCtrl in _charCtrls ) {
				charCtrl.checkTapped( tapped );							// タップが上か下か判定

			}
			checkAnswer();												// クリア確認
		}
	}
	
	/// <summary>
	/// クリア確認.
	/// </summary>
	private void checkAnswer()
	{
		for( int i=0; i<_charCtrls.Length; ++i ) {
			// A dial matches when its code is one less than its stored answer code.
			if( _charCtrls[i]._charCnt != mAnswerCodes[i]-1 ) {
				_wasOpen = false;
				// Any mismatch arms the clear sound, so CLEAR plays once, on the first check that
				// finds every dial matching after a miss.
				isClearSE = true;
				return;
			}
		}
		if (isClearSE == true) {
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
		_wasOpen = true;
	}
	
}
