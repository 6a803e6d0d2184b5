/*
 * Shows the cover until the segment puzzle in St034Digital is solved.
 */
using UnityEngine;

public class St034 : StageBase {
	public St034Digital _digital;
	public GameObject _cover;

	public override bool clearFlg() {
		return _digital._wasOpen;
	}

	protected override void Update() {
		base.Update();
		_cover.SetActive(!clearFlg());
	}
}
