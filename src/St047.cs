/*
 * Stage whose clear state comes from St047Nums._isOpen; the cover stays up until the shown total
 * equals the answer.
 */
using UnityEngine;

public class St047 : StageBase {
    public St047Nums _nums;
    public GameObject _cover;

    public override bool clearFlg() {
        return _nums._isOpen;
    }

    override protected void Update() {
        base.Update();
        _cover.SetActive(!clearFlg());
    }
}
