/*
 * Runs a stage with a lever lock, a collectible item and a breakable statue. While St057Lever
 * reports its levers solved, the shutter is held raised and item008 can be tapped once to add it
 * to the inventory. Tapping the statue with item008 selected places the bomb and consumes the
 * item. One second later the statue breaks, which is what clears the stage.
 */
using System.Collections;
using UnityEngine;

public class St057 : StageBase
{
    public St057Lever _lever;
    private const string itemID = "item008";
    private bool _wasGetItem008 = false;
    public Transform _item008;
    private bool useItem;
    public GameObject _statue;
    public GameObject _bomb;
    public GameObject _explosion;
    private bool statueBreak;
    public GameObject _shutter;
    public Sprite _statueSprite2;

    

    public override bool clearFlg()
    {
        return statueBreak;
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
        // _wasClear runs the lever check every frame, which also plays the lever's clear sound;
        // the shutter drops back whenever the levers stop matching.
        if (_lever._wasClear)
        {
            _shutter.transform.localPosition = new Vector3(-0.060f, 0.580f, -2f);
            if (!_wasGetItem008 && pTouchManager.IsTapped(_item008))
            {
                _wasGetItem008 = true;
                _item008.gameObject.SetActive(false);
                pSceneCtrl.addItem(itemID);
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);     
             }
        }
        else
        {
            _shutter.transform.localPosition = new Vector3(-0.060f, -0.070f, -2f);
        }

        if (!useItem && pTouchManager.IsTapped(_statue.transform))
        {
            if (pSceneCtrl.getSelectItem() != null && pSceneCtrl.getSelectItem().StringID == itemID)
            {
                useItem = true;
                _bomb.SetActive(true);
                pSceneCtrl.releaseItem(itemID);
                // useItem blocks a second bomb; the break itself happens in explosionStart after 1
                // s.
                Invoke("explosionStart", 1.0f);
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.HIBANAMODOSU);     
            }
        }
    }

    void explosionStart()
    {
        _explosion.SetActive(true);
        statueBreak = true;
        _statue.GetComponent<SpriteRenderer>().sprite = _statueSprite2;
        _statue.GetComponent<BoxCollider>().enabled = false;
        _bomb.SetActive(false);
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.HUNSYA);     
        // The explosion effect shows for 0.85 s, and statueBreak is already set, so the stage
        // counts as cleared from this point.
        Invoke("explosionEnd", 0.85f);
    }

    void explosionEnd()
    {
        _explosion.SetActive(false);
    }

    public override IEnumerator initializeAsync()
    {
        yield return StartCoroutine(base.initializeAsync());

        UnityEngine.Debug.Log("initialize St006");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
