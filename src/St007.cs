/*
 * Stage 7 controller that adds only a log line to the base initialization.
 */
using UnityEngine;
using System.Collections;


public class St007 : StageBase
{

	protected override void Start()
	{
		base.Start();
	}
	
	public override IEnumerator initializeAsync()
	{
		yield return StartCoroutine( base.initializeAsync() );
		Debug.Log( "initialize St003" );
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
