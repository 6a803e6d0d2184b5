/*
 * Runs a stage that counts as cleared once _lockCover is switched off. Each frame it lets the
 * player pick up one item by tapping it, then shows the clear hole while clearFlg holds. The
 * touch, scene and clear-hole references come from the base class.
 */
using UnityEngine;
using System.Collections;

public class St008 : StageBase
{
    [HideInInspector]
    public bool _wasGetItem003;
    public Transform _item003;

    public GameObject _lockCover;

    public override bool clearFlg()
    {
        // An active cover means the stage is still locked.
        return !_lockCover.activeSelf;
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

    //フレーム毎の更新
    protected override void Update()
    {
        base.Update();

        // The flag and the hiding of the item together limit the pickup to a single tap.
        if(_wasGetItem003 == false)
        {
            if(pTouchManager.IsTapped(_item003) == true)
            {
                _wasGetItem003 = true;
                _item003.gameObject.SetActive(false);
                pSceneCtrl.addItem("item002");
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
            }
        }

        _clearHole.SetActive(clearFlg());
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

}
