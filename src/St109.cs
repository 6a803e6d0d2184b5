using System.Collections;
using UnityEngine;

/// <summary>
/// Stage cleared when the lever reports _wasClear. Because that property reruns the lever's check,
/// Update re-evaluates it and toggles _clearHole every frame.
/// </summary>
public class St109 : StageBase
{
	public St109Lever _lever;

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
		_clearHole.SetActive(clearFlg());
	}

	public override IEnumerator initializeAsync()
	{
		yield return StartCoroutine(base.initializeAsync());
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
