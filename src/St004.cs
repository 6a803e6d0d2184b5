/*
 * Stage 4 controller: the stage counts as cleared once the locked cover has been opened with the
 * key item. Each frame the clear hole's visibility follows that flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class St004 : StageBase
{
	public St004LockedCover _lockedCover;

	public override bool clearFlg()
	{
		return this._lockedCover._wasOpened;
	}

	protected override void Start()
	{
		base.Start();
	}

	protected override void Update()
	{
		base.Update();
		_clearHole.SetActive( this.clearFlg() );
	}

	public override IEnumerator initializeAsync()
	{
		yield return base.StartCoroutine( base.initializeAsync() );
		Debug.Log( "initialize St004" );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
