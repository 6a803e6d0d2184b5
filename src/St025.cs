/*
 * The stage clears when _chars reports the code is solved. Each frame it hides the cover and shows
 * the clear lamp once solved.
 */
using UnityEngine;

public class St025 : StageBase
{
	public St025Chars	_chars;

	public GameObject _cover;
	public GameObject _clearLamp;

	public override bool clearFlg()
	{
		return _chars._wasOpen;
	}

	protected override void Update()
	{
		base.Update();
		_cover.SetActive( !clearFlg() );
		_clearLamp.SetActive( clearFlg());
	}
}
