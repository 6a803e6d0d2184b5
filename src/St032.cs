/*
 * Treats the stage as cleared once the locked panel has been hidden and all nine screen panels
 * show child 2, and hides the cover while cleared.
 */
using UnityEngine;

public class St032 : StageBase {

	public GameObject _cover;
	public St032LockedPanel _lockedPanel;
	public St032PanelScreen _panelScreen;
	public int _clearNo = 3;

	private int[] _openNos = new int[]{2, 2, 2, 2, 2, 2, 2, 2, 2};

	private bool mWasPlayedClearSe;

	public override bool clearFlg() {
		return !_lockedPanel.gameObject.activeSelf && _panelScreen.checkPanelNo(_openNos);
	}

	protected override void Update() {
		base.Update();
		_cover.SetActive(!clearFlg());
		// The clear sound plays once each time the stage becomes cleared, and is re-armed whenever
		// the cover comes back.
		if (!mWasPlayedClearSe && !_cover.activeSelf) {
			mWasPlayedClearSe = true;
			pSoundManager.PlaySE(SoundManager.SEID.CLEAR);
		}
		else if (_cover.activeSelf) {
			mWasPlayedClearSe = false;
		}
	}
}
