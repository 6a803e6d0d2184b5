/*
 * Shows the clear hole and hides the cover while the tile pattern in St036Tiles is right.
 */
using UnityEngine;

public class St036 : StageBase {
	public St036Tiles _tiles;
	public GameObject _cover;

	public override bool clearFlg() {
		return _tiles._wasOpen;
	}

	protected override void Update() {
		base.Update();
		// clearFlg is read twice per frame; the second read sees the previous state already open,
		// so the clear sound is not repeated.
		_clearHole.SetActive(clearFlg());
		_cover.SetActive(!clearFlg());
	}
}
