/*
 * Block stage cleared when the block manager reports open, with _clearHole shown only while clear.
 */
using UnityEngine;

public class St097 : StageBase {
	public St097BlockManager _St097BlockManager;
	public GameObject _resetButton;

	//==============define==============//
	private bool m_tapResetBtn = false;
	//==================================//

	public override bool clearFlg() {
		return _St097BlockManager._wasOpen;
	}

	//======= UnityEvents =============//
	protected override void Start () {
		base.Start();
		// The reset button sends its tap to actionStageReset through its TouchUpCtrl.
		TouchUpCtrl aButton = _resetButton.GetComponent<TouchUpCtrl>();
		aButton._RecvObject = gameObject;
		aButton._RecvMethod = "StageReset";
		aButton._ActionCamera = Camera.main;
	}
	protected override void Update () {
		base.Update();
		_clearHole.SetActive(clearFlg());
	}
	//==================================//

	public void actionStageReset()
	{
		if(!clearFlg() && !m_tapResetBtn)
		{
			// The flag is set once and never cleared here, so repeated taps step _curStageNo back
			// only once before changeStage, and taps after clear are ignored.
			m_tapResetBtn = true;
			pSceneCtrl._curStageNo--;
			pSceneCtrl.changeStage();
		}
	}
}
