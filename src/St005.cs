/*
 * Stage 5 controller that adds only a log line to the base initialization.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//this script for stage005
public class St005 : StageBase
{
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
