/*
 * Drives a stage that counts as cleared once the glass in _glass has finished breaking, as
 * reported by its _wasBroken flag.
 */
using UnityEngine;
using System.Collections;



public class St011 : StageBase
{
    public St011Glass _glass;

    public override bool clearFlg()
    {
        return _glass._wasBroken;
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }

    // 初期化
    public override IEnumerator initializeAsync()
    {
        yield return StartCoroutine(base.initializeAsync());

        Debug.Log("initialize St002");

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
