/*
 * The stage clears when the TV reports _wasOpen, and the cover is shown every frame until then.
 */
using UnityEngine;

public class St030 : StageBase
{
	public St030TV			_tv;
	public GameObject		_cover;

	public override bool clearFlg()
	{
		return _tv._wasOpen;
	}

	protected override void Update()
	{
		base.Update();
		_cover.SetActive( !clearFlg() );
	}
}
