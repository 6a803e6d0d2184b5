using System.Collections;
using UnityEngine;

/// <summary>
/// Stage cleared only when every St106Lever in _Levers reports clear; an empty array counts as
/// cleared. Start shows _clearHole and hides _cover immediately.
/// </summary>
public class St106 : StageBase
{
	public St106Lever _lever;

	public St106Lever[] _Levers;

	public GameObject _cover;

	public override bool clearFlg()
	{
		for (int i = 0; i < _Levers.Length; i++)
		{
			if (!_Levers[i]._wasClear)
			{
				return false;
			}
		}
		return true;
	}

	protected override void Start()
	{
		base.Start();
		_clearHole.SetActive(true);
		_cover.SetActive(false);
	}

	protected override void Update()
	{
		base.Update();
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
