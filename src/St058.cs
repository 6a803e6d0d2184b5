/*
 * Defines a stage that clears when St058Lever's gauges all match their targets, showing _clearHole
 * only while they do. Because clearFlg runs each frame, the lever's check and its clear sound are
 * driven from here.
 */
using System.Collections;
using UnityEngine;

public class St058 : StageBase
{

    public St058Lever _lever;

    /// <summary>
    /// シーンクリアー判定.
    /// </summary>
    /// <returns><c>true</c>, シーンクリアー, <c>false</c> クリアまだ.</returns>
    public override bool clearFlg()
    {
        return _lever._wasClear;
    }

    protected override void Start()
    {
        base.Start();
    }


    protected override void Update()
    {
        const bool clear_flag = true;
        base.Update();
        _clearHole.SetActive(clearFlg() == clear_flag);
    }

    public override IEnumerator initializeAsync()
    {
        yield return StartCoroutine(base.initializeAsync());

        UnityEngine.Debug.Log("initialize St016");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
