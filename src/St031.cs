/*
 * The stage clears when _locked reports _wasOpened, and _clearHole is shown every frame after
 * that.
 */
using UnityEngine;

public class St031 : StageBase
{
	public St031Locked	_locked;

	public override bool clearFlg()
	{
		return _locked._wasOpened;
	}

	protected override void Update()
	{
		base.Update();
		_clearHole.SetActive( clearFlg() );
	}
}
