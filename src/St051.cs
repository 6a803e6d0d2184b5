using System.Collections;
using UnityEngine;

/// <summary>
/// St051,ゲージ
/// </summary>
public class St051Gauge:MonoBehaviour
{
	public Sprite[] level;
	public SpriteRenderer _button;


	/// <summary>
	/// ゲージ表示を変える
	/// </summary>
	/// <param name="levelValue">Level value.</param>
	public void levelChange(int levelValue){
		// levelValue must be a valid index into level; there is no range check.
		_button.sprite = level[levelValue];
	}

}

public class St051 : StageBase {
	
	public St051Lever _lever;
	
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
		// The clear hole is shown exactly while the lever puzzle reads as solved.
		_clearHole.SetActive( clearFlg() == clear_flag );
	}
	
	public override IEnumerator initializeAsync()
	{
		yield return StartCoroutine( base.initializeAsync() );

		UnityEngine.Debug.Log("initialize St044");
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	/// <summary>
	/// シーンクリアー判定.
	/// </summary>
	/// <returns><c>true</c>, シーンクリアー, <c>false</c> クリアまだ.</returns>
	public override bool clearFlg ()
	{
		// Reading _wasClear runs checkClear, which may play the clear sound.
		return _lever._wasClear;
	}

}

/// <summary>
/// St051のギミック レバー
/// </summary>
public class St051Lever : MonoBehaviour
{
	/// <summary>
	/// Target gauge value per lever, matched by index to _levers.
	/// </summary>
	public int[] _trueLevels = {6,0,3,5};			//正解の値
	public int[] _gaugeLevels = new int[4];			//現在のゲージの状態
	
	public GameObject _cover;						//未クリアならカバーを表示
	public Transform[] _levers;						//レバーのオブジェクト
	public St051Gauge[] _gauge;						//ゲージ値を管理するオブジェクト
	
	
	private TouchManager mTouchManager = null;
	private bool isClearSE = false;
	
	/// <summary>
	/// シーンクリアー判定.
	/// </summary>
	/// <returns><c>true</c>, シーンクリアー, <c>false</c> クリアまだ.</returns>
	[HideInInspector]
	public bool _wasClear
	{
		get{ return checkClear (); }
	}
	
	/// <summary>
	/// タップされたら値をすすめる
	/// </summary>
	void Start ()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}
	
	
	/// <summary>
	/// タップされた時のみ判定
	/// </summary>
	void Update ()
	{
		const bool clear_flg = true;
		var tapped = mTouchManager.TappedTransform ();
		if( tapped == null ) {
			return;
		}
		
		for( int i = 0; i < _levers.Length; i++ ) {
			if( tapped == _levers [i] ) {
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
				_gaugeLevels [i]++;
				// Values cycle 0 to 9, so level needs ten sprites per gauge.
				if( _gaugeLevels [i] > 9 ) {
					_gaugeLevels [i] = 0;
				}
				_gauge [i].levelChange (_gaugeLevels [i]);
				// Cover is hidden only while every gauge matches its target.
				_cover.SetActive (!(checkClear () == clear_flg));
			}
		}
		
		
	}
	
	/// <summary>
	/// クリア判定
	/// </summary>
	/// <returns><c>true</c>, if clear was checked, <c>false</c> otherwise.</returns>
	private bool checkClear ()
	{
		// Only the first _levers.Length entries are compared, so both arrays need at least that
		// many.
		for( int i = 0; i < _levers.Length; i++ ) {
			if( _gaugeLevels [i] != _trueLevels [i] ) {
				// Arms the clear sound so it plays once on the next transition into the solved
				// state.
				isClearSE = true;
				return false;
			}
		}
		// The sound plays on the first check that finds all values right after a wrong one; since
		// the flag starts false, a board already solved at start stays silent.
		if (isClearSE == true) {
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
		
		return true;
	}
}
