/*
 * Drives a stage that counts as cleared by the button sequence in _btnNums, showing the clear hole
 * each frame while that puzzle reports success.
 */
using UnityEngine;
using System.Collections;

public class St010 : StageBase
{
    public St010BtnNums _btnNums;

    public override bool clearFlg()
    {
        // St010BtnNums only ever sets this flag to true, so the hole stays shown once cleared.
        return _btnNums._wasClear;
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }

    //フレーム毎の更新
    protected override void Update()
    {
        base.Update();

        _clearHole.SetActive(clearFlg());
    }

    // 初期化
    public override IEnumerator initializeAsync()
    {
        yield return StartCoroutine(base.initializeAsync());

        Debug.Log("initialize St001");

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
