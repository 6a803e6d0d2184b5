/*
 * Stage cleared when the scale reports open, with the cover shown each frame until then.
 */
using UnityEngine;

public class St094 : StageBase {
	public St094Scale _scale;
	public GameObject _cover;

	public override bool clearFlg() {
		return _scale._wasOpen;
	}

	//======= UnityEvents =============//
	protected override void Update() {
		base.Update();
		_cover.SetActive(!clearFlg());
	}
	//==================================//
}
