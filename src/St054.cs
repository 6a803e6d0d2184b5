using System.Collections;
using UnityEngine;

/// <summary>
/// St054、クリアさせる
/// </summary>
public class St054 : StageBase {

	public St054Lever _lever;													//倉庫内レバーのためのオブジェクト

	// Use this for initialization
	protected override void Start ()
	{
		base.Start();
	}


	// Update is called once per frame
	protected override void Update ()
	{
		// 背景までクリアで大きくする
		const bool clear_flag = true;
		base.Update();
		// The clear hole is shown once both lever stages are done.
		_clearHole.SetActive( clearFlg() == clear_flag );
	}
	
	public override IEnumerator initializeAsync()
	{
		yield return StartCoroutine( base.initializeAsync() );

		UnityEngine.Debug.Log("initialize St006");
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}


	/// <summary>
	/// シーンクリアー判定を行う
	/// </summary>
	/// <returns><c>true</c>, if clear r w returns false, <c>false</c> otherwise.</returns>
	public override bool clearFlg ()
	{
		// True only after both target poses have been reached in order.
		return _lever._wasClear;
	}
}

/// <summary>
/// End000 ハッチのための仕掛け レバー
/// </summary>
public class St054Lever : MonoBehaviour
{
	/// <summary>
	/// First target pose, with step values in 0 to 3.
	/// </summary>
	public int[] _trueAngles = new int[2];										//正解の角度
	/// <summary>
	/// Second target pose, checked only after the first one is cleared.
	/// </summary>
	public int[] _trueAngles2 = new int[2];										//正解の角度2
	/// <summary>
	/// Initial steps: lever 0 starts at 1 and lever 1 at 0.
	/// </summary>
	private int[] mAngles = {1,0};											//現在のレバーの角度
	/// <summary>
	/// Lever 0 moves 1 step per tap and lever 1 moves 2, so lever 1 only reaches 0 and 2.
	/// </summary>
	private int[] mVecs = {1,2};													//レバーを引く度に変わる値

	private int clearCount = 0;													//クリアカウント
	public GameObject[] hints;								//ヒント表示オブジェクト

	public Transform[] buttons;									//クリック用オブジェクト
	public Transform[] _levers;													//レバー設置オブジェクト
	private TouchManager mTouchManager = null;							
	private bool isClearSE = false;
	
	/// <summary>
	/// シーンクリアー判定.
	/// </summary>
	/// <returns><c>true</c>, シーンクリアー, <c>false</c> クリアまだ.</returns>
	[HideInInspector]
	public bool _wasClear
	{
		// Stage counts as cleared only after both poses.
		get{ return (clearCount == 2); }
	}
	
	/// <summary>
	/// レバーの初期向きをセットする
	/// </summary>
	void Start ()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		hints [0].SetActive (true);
		hints [1].SetActive (false);
	}
	
	
	/// <summary>
	/// タップされた時のみ判定
	/// </summary>
	void Update ()
	{
		var tapped = mTouchManager.TappedTransform ();
		if( tapped == null ) {
			return;
		}
		
		for( int i = 0; i < _levers.Length; i++ ) {								// レバーの数だけ実行
			// buttons, _levers and the angle arrays are indexed together; buttons needs at least
			// _levers.Length entries.
			if( tapped == buttons [i] ) {				// タップの位置がレバー番号 i ならば
				
				// click音再生
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);     
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.PAGE);				// ページをめくるsec再生。
				mAngles [i] += mVecs [i];											// 角度を進める
				// Wraps at 4, so a step of 2 goes 0, 2, 0 and never reaches 4 from an odd value.
				if( mAngles [i] == 4 ) {											// 角度値が４になったら
					mAngles [i] = 0;											// 0に戻す
				}
				Vector3 angle = _levers [i].eulerAngles;							// レバー iのオブジェクトの角度を得る
				if (i == 0) {														// 縦レバー
					// Lever 0 turns by -90 degrees per step, e.g. step 3 gives -270.
					angle.z = -90f * mAngles[i];
				} else if (i == 1) {												// 横レバー
						// Lever 1 turns by 45 degrees per step, e.g. step 2 gives 90.
						angle.z = 45f * mAngles[i];				// 角度を合わせる
				}
				_levers[i].eulerAngles = angle;

				// Poses are checked in order: the second is only tested once the first has been
				// hit.
				if (clearCount == 0) {
					if( checkClear() ) {
						SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.LINKTILE);			// リンクタイル成功音
						clearCount++;
						// Swaps to the second hint once the first pose is cleared.
						hints[0].SetActive (false);
						hints[1].SetActive (true);
					}
				} else if (clearCount == 1) {
					if (checkClear2()) {
						SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.LINKTILE);			// リンクタイル成功音
						SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
						clearCount++;
					}
				}
			}
		}
	}


	/// <summary>
	///  正解かどうかをチェックする
	/// </summary>
	/// <returns><c>true</c>, if clear was checked, <c>false</c> otherwise.</returns>
	private bool checkClear ()
	{
		for( int i = 0; i < _levers.Length; i++ ) {
			if( mAngles [i] != _trueAngles [i] ) {
				return false;
			}
		}
		return true;
	}
	private bool checkClear2 ()
	{
		for( int i = 0; i < _levers.Length; i++ ) {
			if( mAngles [i] != _trueAngles2 [i] ) {
				return false;
			}
		}
		return true;
	}
}
