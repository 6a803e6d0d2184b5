/*
 * Stage 6 controller: the stage counts as cleared while every lever matches its target angle. Each
 * frame the clear hole's visibility follows that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class St006 : StageBase
{

	public St006Lever _lever;
		
	public override bool clearFlg()
	{
		return _lever._wasClear;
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
		yield return StartCoroutine( base.initializeAsync() );
		Debug.Log( "initialize St006" );
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
