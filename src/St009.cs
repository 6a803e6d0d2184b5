/*
 * Drives a stage that counts as cleared by the lever puzzle in _lever, showing the clear hole in
 * every frame where the levers match. Start gives the light button's TouchUpCtrl this object and a
 * method name to call back.
 */
using UnityEngine;
using System.Collections;


public class St009 : StageBase
{
    private bool isLiget;
    public GameObject LigetButtonOn;
    public GameObject LigetButtonOff;

    public St009Lever _lever;

    public override bool clearFlg()
    {
        // _wasClear runs the lever check on each read, so this per-frame poll is also what can
        // trigger the lever's clear sound.
        return _lever._wasClear;
    }

    // Use this for initialization
    protected override void Start ()
    {
        base.Start();
        // ライトボタンのタップをactionLightButtonへ送る
        TouchUpCtrl aButton = LigetButtonOn.GetComponent<TouchUpCtrl>();
        aButton._RecvObject = gameObject;
        aButton._RecvMethod = "LightButton";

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

        Debug.Log("initialize St009");

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void actionLightButton()
    {
        Debug.Log("actionLightButton");
        // isLiget starts false, so the first call shows LigetButtonOff and the next hides it.
        isLiget = !isLiget;
        LigetButtonOff.SetActive(isLiget);
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(5);
    }
}
