/*
 * Stage whose clear state comes from St048BlockPanel; the clear hole shows once the panel opens.
 */
using UnityEngine;

public class St048 : StageBase {
    public St048BlockPanel _blockPanel;
    public override bool clearFlg() {
        return _blockPanel._wasOpen;
    }

    override protected void Update() {
        const bool _isClear = true;

        base.Update();

        _clearHole.SetActive(clearFlg() == _isClear);
    }
}
