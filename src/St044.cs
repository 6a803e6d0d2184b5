/*
 * Stage whose clear state comes from St044Lever; each frame, after the base update, the clear hole
 * is shown exactly when the lever reports cleared.
 */
using UnityEngine;
using System.Collections;

public class St044 : StageBase {
    public St044Lever _lever;
    public override bool clearFlg() {
        return _lever._wasClear;
    }

    override protected void Start() {
        base.Start();
    }

    override protected void Update() {
        const bool _isClear = true;

        base.Update();

        // Reading clearFlg runs the lever's check every frame, and that check is where its clear
        // sound fires.
        _clearHole.SetActive(clearFlg() == _isClear);
    }

    public override IEnumerator initializeAsync() {
        yield return StartCoroutine(base.initializeAsync());

        Debug.Log("initialize St044");
    }

    override protected void OnDestroy() {
        base.OnDestroy();
    }
}
