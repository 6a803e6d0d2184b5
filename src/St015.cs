/*
 * Drives a stage that counts as cleared by the seven-lever puzzle in _lever, showing the clear
 * hole in every frame where the levers match.
 */
using UnityEngine;
using System.Collections;




public class St015 : StageBase
{
    public St015Lever _lever;

    public override bool clearFlg()
    {
        // _wasClear runs the lever check on each read, so this per-frame poll is what can trigger
        // its clear sound.
        return _lever._wasClear;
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

        Debug.Log("initialize St006");

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }





}
