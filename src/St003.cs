/*
 * Stage 3 controller: the stage counts as cleared once the slide cover has been dragged far enough
 * left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//this script for stage003
public class St003 : StageBase
{
	public St003SlideCover _slideCover;

	public override bool clearFlg()
	{
		return this._slideCover._wasOpened;
	}

	protected override void Start()
	{
		base.Start();
	}

	public override IEnumerator initializeAsync()
	{
		yield return base.StartCoroutine( base.initializeAsync() );
		Debug.Log( "initialize St003" );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
