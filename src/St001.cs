/*
 * Stage 1 controller: the stage counts as cleared once the three numbered buttons are pressed in
 * order. On first play, the saved flag is 0, so a caution overlay is shown and the buttons are
 * locked. Tapping the caution saves the flag and unlocks the buttons, so the caution is skipped on
 * later plays. Each frame the clear hole is shown or hidden to match clearFlg.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class St001 : StageBase
{
	public St001BtnNums _btnNums;
	public Transform _jyro_caution;
	
	bool wasPlay;
	
	public override bool clearFlg()
	{
		return this._btnNums._wasClear;
	}

	protected override void Start()
	{
		base.Start();
		
		// The empty first argument and default 0 mean a fresh save counts as "never played".
		if ( SingletonMonoBehaviour<SaveData>.GetInstance().get( "", Consts.SaveKey.WAS_PLAY_STAGE001, 0 ) == 0 ) {
			this.wasPlay = false;
			this._btnNums.touchFlg = false;
			this._jyro_caution.gameObject.SetActive( true );
		} else {
			this.wasPlay = true;
			this._btnNums.touchFlg = true;
			this._jyro_caution.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// The caution tap is checked only while wasPlay is false, so the flag is written and saved
	/// once.
	/// </summary>
	protected override void Update()
	{
		base.Update();

		if ( !this.wasPlay && pTouchManager.IsTapped( _jyro_caution ) ) {
			SingletonMonoBehaviour<SaveData>.GetInstance().set( "", Consts.SaveKey.WAS_PLAY_STAGE001, 1 );
			SingletonMonoBehaviour<SaveData>.GetInstance().save();
			this.wasPlay = true;
			this._btnNums.touchFlg = true;
			this._jyro_caution.gameObject.SetActive( false );
		}

		_clearHole.SetActive( this.clearFlg() );
	}

	public override IEnumerator initializeAsync()
	{
		yield return base.StartCoroutine( base.initializeAsync() );
		Debug.Log( "initialize St001" );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
