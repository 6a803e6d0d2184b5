/*
 * Stage whose clear state comes from St049Buttons; the clear hole shows once the sequence is
 * completed.
 */
using UnityEngine;

public class St049 : StageBase {
    public St049Buttons _buttons;
    public override bool clearFlg() {
        return _buttons._wasOpen;
    }

    override protected void Update() {
        const bool _isClear = true;
        base.Update();
        _clearHole.SetActive(clearFlg() == _isClear);
    }
}
