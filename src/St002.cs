/*
 * Stage 2 controller: the stage counts as cleared once the switch has been tapped. Each frame the
 * clear hole's visibility follows that flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class St002 : StageBase
{
	public St002Switch _switch;
	
	public override bool clearFlg()
	{
		return this._switch._wasTapped;
	}

	protected override void Start()
	{
		base.Start();
	}

	public override IEnumerator initializeAsync()
	{
		yield return base.StartCoroutine( base.initializeAsync() );
		Debug.Log( "initialize St002" );
	}

	protected override void Update()
	{
		base.Update();
		_clearHole.SetActive( this.clearFlg() );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
