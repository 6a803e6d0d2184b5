/*
 * Stage whose clear state comes from _buttons._wasOpen; after the base update the clear hole shows
 * whenever that is true.
 */
using UnityEngine;

public class St050 : StageBase {
    public St050Buttons _buttons;
    public override bool clearFlg() {
        return _buttons._wasOpen;
    }

    override protected void Update() {
        const bool _isClear = true;
        base.Update();

        _clearHole.SetActive(clearFlg() == _isClear);
    }
}
