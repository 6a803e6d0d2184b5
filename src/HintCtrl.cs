/*
 * Shows a stage's hint image as an overlay that pauses the game. load() puts a language-specific
 * placeholder in the hint window and then has MainCtrl load the stage's hint sprite into it;
 * existHint() reports whether the placeholder is still there. open() and close() freeze and
 * restore time. Update polls the continue button and, on stage 97 only, a button that cycles
 * through extra hint images.
 */
using System;
using UnityEngine;
using System.Collections;

public class HintCtrl : MonoBehaviour
{
    [HideInInspector]
    public bool _isOpened;
    
    public GameObject _objects;
    public Transform _btnTitle;
    public Transform _btnContinue;
    public Transform _btnSelect;
    public Transform _hintWindow;
    
    private TouchManager mTouchManager;
    private MainCtrl mMainCtrl;
    private Sc03Main mSceneCtrl;
    
    public string _folderPath = "Textures/03_hint/";

    public Sprite noHintSprite;
    public Sprite noHintSprite_CN;

    public Sprite[] _HintStage97;
    public Transform _BtnStage97;
    private bool isStage97;
    private int st97HintNo = 0;

    // 初期化.
    public void init(Sc03Main iSceneCtrl)
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mMainCtrl = SingletonMonoBehaviour<MainCtrl>.GetInstance();
        mSceneCtrl = iSceneCtrl;
        
        close();
    }
    
    // ヒントが存在するかどうか.
    public bool existHint()
    {
        string aSpriteName = _hintWindow.GetComponent<SpriteRenderer>().sprite.name;
        // Compares by asset name, so it depends on the placeholder sprites keeping these names.
        if (aSpriteName == "no_hint" || aSpriteName == "no_hint_CHINESETRADITIONAL")
        {
            return false;
        }
        return true;
    }
    
    // ヒント画像を非表示の状態でロードしておく.
    public IEnumerator load()
    {
        if (SingletonMonoBehaviour<GameStrings>.GetInstance().getLanguage() == GameLanguage.CHINESETRADITIONAL)
        {
            _hintWindow.GetComponent<SpriteRenderer>().sprite = noHintSprite_CN;
        }else{
            _hintWindow.GetComponent<SpriteRenderer>().sprite = noHintSprite;
        }
        
        // A stage name such as St05 becomes 5 and loads hint05; the name must be St followed only
        // by digits, or int.Parse throws.
        int aStageNo = int.Parse(SingletonMonoBehaviour<StageList>.GetInstance()._stageNames[mSceneCtrl._curStageNo].Replace("St", String.Empty));


        if (aStageNo == 97)
        {
            isStage97 = true;
            // Reset here, so the first tap after loading shows _HintStage97[1]; with three sprites
            // the taps give 1, 2, 0, 1.
            st97HintNo = 0;
            _BtnStage97.gameObject.SetActive(true);
        }
        else
        {
            isStage97 = false;
            _BtnStage97.gameObject.SetActive(false);
        }

        if (!mMainCtrl._useAssetBundle)
        {
            yield return StartCoroutine(mMainCtrl.loadSprite(_folderPath + "hint" + aStageNo.ToString("00"), _hintWindow.GetComponent<SpriteRenderer>()));
        }
        else
        {
            yield return StartCoroutine(mMainCtrl.loadSprite("hint" + aStageNo.ToString("00"), _hintWindow.GetComponent<SpriteRenderer>()));
        }
    }
    
    // 表示.
    public void open()
    {
        _objects.SetActive(true);
        // A timeScale of 0 freezes time-based gameplay, but Update is still called each frame, so
        // the continue tap can still close the window.
        Time.timeScale = 0.0f;
        _isOpened = true;
    }
    
    // 非表示.
    public void close()
    {
        _objects.SetActive(false);
        // init calls close, so this view is also logged once at setup, and mSceneCtrl must already
        // be set. The number is one-based with three digits: stage index 20 logs Hint Close 021.
        AnalyticsWrapper.analyticsTrackView("Hint Close " + (mSceneCtrl._curStageNo + 1).ToString("000"));
        Time.timeScale = 1.0f;
        _isOpened = false;
    }

    private void Update()
    {
        // タップ判定.
        if (mTouchManager.IsTapped(_btnContinue))
        {
            close();
        }

        if (mTouchManager.IsTapped(_BtnStage97))
        {
            stage97();
        }
    }


    // 97ステージ用処理
    public void stage97()
    {

        Debug.Log("stage97");

        if (!isStage97)
        {
            return;
        }

        st97HintNo++;
        if (st97HintNo > (_HintStage97.Length - 1))
        {
            st97HintNo = 0;
        }
        _hintWindow.GetComponent<SpriteRenderer>().sprite = _HintStage97[st97HintNo];


    }

}
