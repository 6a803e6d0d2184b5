/*
 * Shows the cover until the letter dials in St035Chars spell the answer.
 */
using UnityEngine;

public class St035 : StageBase {
	public St035Chars _chars;
	public GameObject _cover;

	public override bool clearFlg() {
		return _chars._wasOpen;
	}

	protected override void Update() {
		base.Update();
		_cover.SetActive(!clearFlg());
	}
}
