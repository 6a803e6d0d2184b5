/*
 * Shows the clear hole while St037Chicks reports enough chicks in the clear area.
 */
using UnityEngine;

public class St037 : StageBase {
	public St037Chicks _chicks;

	public override bool clearFlg() {
		return _chicks._wasOpen;
	}

	protected override void Update() {
		base.Update();
		_clearHole.SetActive(clearFlg());
	}
}
