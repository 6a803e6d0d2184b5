/*
 * The stage clears when _switch reports _wasTapped, and then _clearHole is shown every frame.
 * Start and OnDestroy only pass through to the base class. initializeAsync waits for the base
 * initialization to finish before it logs.
 */
using UnityEngine;
using System.Collections;

public class St029 : StageBase
{
	public St029Switch		_switch;
	
	public override bool clearFlg()
	{
		return _switch._wasTapped;
	}

	protected override void Start()
	{
		base.Start();
	}

	public override IEnumerator initializeAsync()
	{
		yield return StartCoroutine(base.initializeAsync());
		Debug.Log("initialize St029");
	}
	protected override void Update()
	{
		base.Update();
		_clearHole.SetActive( clearFlg() );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
