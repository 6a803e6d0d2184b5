/*
 * The stage clears when _buttons reports the right pattern, and _clearHole is shown every frame
 * after that.
 */
using UnityEngine;

public class St027 : StageBase
{
	public St027Buttons			_buttons;

	public override bool clearFlg()
	{
		return _buttons._wasOpen;
	}

	protected override void Update()
	{
		base.Update();
		_clearHole.SetActive( clearFlg());
	}
}
