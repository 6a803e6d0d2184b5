/*
 * The stage clears when the open button reports _wasOpen, and then _clearHole is shown each frame.
 */
using UnityEngine;

public class St028 : StageBase
{
	public St028OpenButton		_buttons;

	public override bool clearFlg()
	{
		return _buttons._wasOpen;
	}

	protected override void Update()
	{
		base.Update();
		_clearHole.SetActive( clearFlg() );
	}
}
