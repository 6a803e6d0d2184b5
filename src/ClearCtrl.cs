/*
 * Plays the stage-clear sequence over the current stage, then waits for the player to choose the
 * next stage or go back to selection. open() resets the display and queues four coroutines, which
 * playAnimation runs strictly one after another: shrink the stage behind a fading curtain, load
 * the three character poses, drop the character in, then step the effects and start the repeating
 * label loop. mCharacter and mCharaRenderer always point at the pose setCharacterState last
 * activated, so each animation step writes to the visible pose. The label loop runs until close()
 * deactivates _objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClearCtrl : MonoBehaviour
{
    public GameObject _objects;
    
    public SpriteRenderer _clearBGI;
    public SpriteRenderer _curtain;
    /// <summary>
    /// Parent of the falling effect sprites; init gives each child a random transparency, and
    /// fallIn slides the parent upward.
    /// </summary>
    public Transform _fallEffectsParent;
    public SpriteRenderer[] _clearLabels;
    public SpriteRenderer[] _clearEffects;
    
    /// <summary>
    /// Three poses of the cleared character, one active at a time: index 0 falls, 1 replaces it at
    /// frame 60 of the fall, and 2 replaces it on the fall's last frame.
    /// </summary>
    public Transform[] _characters = new Transform[3];
    /// <summary>
    /// Fallback sprites, matched to _characters by index, for stages with no registered character;
    /// the array needs at least as many entries as _characters.
    /// </summary>
    public Sprite[] _defCharas = new Sprite[3];
    
    public GameObject _buttons;
    public Transform _btnNextStage;
    public Transform _btnSelect;
    
    // 各種参照保持用
    private Sc03Main mSceneCtrl;
    private TouchManager mTouchManager;
    
    // アニメ制御用
    private Queue<IEnumerator> mIterators;
    /// <summary>
    /// Set only by setCharacterState, to the active pose and its renderer.
    /// </summary>
    private Transform mCharacter;
    private SpriteRenderer mCharaRenderer;
    private Transform mTargetStage;
    private Sprite[] mCharaSprites;
    
    /// <summary>
    /// Position parity picks the dialog in showReviewShareDialog: 20 and 60 sit at even positions
    /// and get the review dialog, while 40, at position 1, gets the share dialog.
    /// </summary>
    private int[] dialogStageNos = new int[]
    {
        20, // Stage21 レビュー
        40, // Stage41 FBシェア
        60  // Stage61 レビュー
    };
    /// <summary>
    /// Reset by open() and set when the first label cycle completes, so the ad and the dialog each
    /// appear at most once per clear.
    /// </summary>
    private bool wasAD;
    private bool wasDialog;


    // 初期化
    public void init(Sc03Main iSceneCtrl)
    {
        mSceneCtrl = iSceneCtrl;
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        
        _curtain.enabled = false;
        // GetComponentsInChildren skips inactive objects, so _objects is enabled briefly for the
        // search and then disabled again.
        _objects.SetActive(true);
        {
            SpriteRenderer[] aRenderers = _fallEffectsParent.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer aRenderer in aRenderers)
            {
                Color aColor = aRenderer.color;
                // Integer Random.Range excludes its upper bound, so alpha is one of 0.2 to 0.7 in
                // 0.1 steps.
                aColor.a = Random.Range(2, 8) * 0.1f;
                aRenderer.color = aColor;
            }
        }
        _objects.SetActive(false);
        
        setCharacterState(0);
    }
    
    
    // クリア演出の表示開始
    [ContextMenu("open")]
    public void open()
    {
        wasAD     = false;
        wasDialog = false;
        
        // zoomIn scales this transform, and nothing in this class restores its scale.
        mTargetStage = mSceneCtrl._curStage.transform;

        _objects.SetActive(true);
        // -1 matches no index, so every label and every effect starts hidden.
        setClearLabel(-1);
        setClearEffect(-1);
        setCharacterState(0);
        // Reset after setCharacterState(0) because fallIn moves pose 0 downward from zero height.
        mCharacter.localPosition = Vector3.zero;
        _buttons.SetActive(false);
        _clearBGI.enabled = false;
        mIterators = new Queue<IEnumerator>();
        // The order is required: the sprites load while zoomIn has left the curtain opaque, and
        // fallIn animates the poses that loading fills.
        mIterators.Enqueue(zoomIn());
        mIterators.Enqueue(loadCharacterSprites());
        mIterators.Enqueue(fallIn());
        mIterators.Enqueue(showClearLabel());
        StartCoroutine(playAnimation());
    }
    
    
    // クリア演出の終了
    public void close()
    {
        _objects.SetActive(false);
    }
    
    
    // Update()
    private void Update()
    {
        // ボタン入力判定
        if (mTouchManager.IsTapped())
        {
            Transform aTapped = mTouchManager.TappedTransform();
            // The buttons are hidden before changeStage so they are gone when the next stage
            // starts.
            if (aTapped == _btnNextStage)
            {
                _buttons.SetActive(false);
                mSceneCtrl.changeStage();
            }
            else if (aTapped == _btnSelect)
            {
                SingletonMonoBehaviour<MainCtrl>.GetInstance().loadScene("Sc04Select", true);
            }
        }
    }
    
    
    // クリア演出再生
    private IEnumerator playAnimation()
    {
        while (mIterators.Count > 0)
        {
            // Yielding the started coroutine suspends this loop until that step finishes, which is
            // what makes the queued steps sequential.
            yield return StartCoroutine(mIterators.Dequeue());
        }
        _buttons.SetActive(true);
    }
    
    
    // 床上から床下にカメラが移動するので, それ用の演出
    private IEnumerator zoomIn()
    {
        _curtain.enabled = true;
        Vector3 aDefaultScale = mTargetStage.localScale;
        Vector3 aTargetScale = aDefaultScale * 0.3f;
        Color aColor = _curtain.color;
        aColor.a = 0.0f;
        _curtain.color = aColor;
        int aCounter = 0;
        // Runs 20 frames. At aCounter 10 the curtain alpha is 0.5 and the scale is 0.65 of the
        // original (1 - 0.7 * 10/20).
        while (aCounter < 20)
        {
            aColor.a = 0.05f * aCounter;
            _curtain.color = aColor;
            mTargetStage.localScale = aDefaultScale + ((aTargetScale - aDefaultScale) / 20) * aCounter;
            aCounter += 1;
            yield return 0;
        }
        // The loop stops at aCounter 19 (alpha 0.95, scale 0.335), so the exact final values are
        // set here.
        aColor.a = 1.0f;
        _curtain.color = aColor;
        mTargetStage.localScale = aTargetScale;
    }
    
    
    // クリアキャラの立ち絵をロード
    private IEnumerator loadCharacterSprites()
    {
        // Chooses the character by the current stage number; a null result falls back to the
        // default poses below.
        Character aChara = SingletonMonoBehaviour<Characters>.GetInstance().getCharacter(mSceneCtrl._curStageNo);
        if (aChara != null)
        {
            SingletonMonoBehaviour<Characters>.GetInstance().releaseCharacter(aChara._id);
            Debug.Log(aChara._id);
            
            string aFilePath = "";
            // Without asset bundles the name gets the local texture folder as a prefix; with
            // bundles it is used bare. For a _fileName F, the first pose loads from
            // NoDL_Textures/01_clear/F_a.
            if (!SingletonMonoBehaviour<MainCtrl>.GetInstance()._useAssetBundle)
            {
                aFilePath = "NoDL_Textures/01_clear/";
            }
            aFilePath += aChara._fileName;
            
            Sprite aPrevSprite = _characters[0].GetComponent<SpriteRenderer>().sprite;
            yield return StartCoroutine(SingletonMonoBehaviour<MainCtrl>.GetInstance().loadSprite(aFilePath + "_a", _characters[0].GetComponent<SpriteRenderer>()));
            // Poses _b and _c load only if pose _a arrived; otherwise pose 0 gets its earlier
            // sprite back and the other two keep what they had.
            if (_characters[0].GetComponent<SpriteRenderer>().sprite != null)
            {
                yield return StartCoroutine(SingletonMonoBehaviour<MainCtrl>.GetInstance().loadSprite(aFilePath + "_b", _characters[1].GetComponent<SpriteRenderer>()));
                yield return StartCoroutine(SingletonMonoBehaviour<MainCtrl>.GetInstance().loadSprite(aFilePath + "_c", _characters[2].GetComponent<SpriteRenderer>()));
            }
            else
            {
                _characters[0].GetComponent<SpriteRenderer>().sprite = aPrevSprite;
            }
            
        }
        else
        {
            for (int aIndex = 0; aIndex < _characters.Length; aIndex ++)
            {
                _characters[aIndex].GetComponent<SpriteRenderer>().sprite = _defCharas[aIndex];
            }
        }
    }
    
    
    // キャラ等が落ちてくる.
    private IEnumerator fallIn()
    {
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(43);
        SingletonMonoBehaviour<SoundManager>.GetInstance().FadeOutSE(43, 0.015f);
        _clearBGI.enabled = true;
        // Final height of the effects parent; it rises 40/90 per frame and reaches about 39.56 on
        // the last frame.
        float aTgtEffectPosY = 40.0f;
        _fallEffectsParent.gameObject.SetActive(true);
        // The pose starts fully transparent. This one Color value is reused across pose changes,
        // so poses 1 and 2 inherit the current fade alpha.
        Color aColor = mCharaRenderer.color;
        aColor.a = 0.0f;
        mCharaRenderer.color = aColor;
        {
            Vector3 aPosition = _fallEffectsParent.localPosition;
            aPosition.y = 0;
            _fallEffectsParent.localPosition = aPosition;
        }
        int aCounter = 0;
        while (aCounter < 90)
        {
            {
                Vector3 aPosition = _fallEffectsParent.localPosition;
                aPosition.y = aTgtEffectPosY / 90 * aCounter;
                _fallEffectsParent.localPosition = aPosition;
            }
            // setCharacterState swaps mCharacter and mCharaRenderer, so the position and color
            // written below go to the new pose in the same frame.
            if (aCounter == 60)
            {
                setCharacterState(1);
            }
            else if (aCounter == 89)
            {
                setCharacterState(2);
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(44);
            }
            {
                // The character sinks about 0.0933 per frame and reaches about -8.31 at frame 89;
                // ninety steps of this size give the -8.4 set after the loop.
                Vector3 aPosition = Vector3.up * -0.09333333f * aCounter;
                mCharacter.localPosition = aPosition;
                // Alpha stays zero through frame 15, then gains 0.025 per frame and reaches 1.0 at
                // frame 55.
                aColor.a = Mathf.Clamp(aCounter - 15, 0, 55) * 0.025f;
                mCharaRenderer.color = aColor;
            }
            aCounter ++;
            yield return 0;
        }
        _fallEffectsParent.gameObject.SetActive(false);
        mCharacter.localPosition = Vector3.up * -8.4f;
    }
    
    
    // クリアラベル表示.
    private IEnumerator showClearLabel()
    {
        // 雪, フロートエフェクト
        int aEffectNo = 0;
        int aCounter = 0;
        bool aWasLoopRunning = false;
        // Runs 120 frames. Until frame 15 the character rises from -8.4 by 0.4/15 per frame and
        // arrives at -8.0, where later frames hold it.
        while (aCounter < 120)
        {
            if (aCounter > 15)
            {
                // Effects advance on frames 18, 21, up to 117, giving indices 0 to 33; an index
                // past the last effect hides them all.
                if (aCounter % 3 == 0)
                {
                    setClearEffect(aEffectNo++);
                }
                // Starts on frame 22, once only because of aWasLoopRunning, and keeps running
                // after this step ends.
                if (aCounter > 21 && aWasLoopRunning == false)
                {
                    StartCoroutine(loopClaerLabel());
                    aWasLoopRunning = true;
                }
                
                // 最後の演出
                _curtain.enabled = false;
                mCharacter.localPosition = Vector3.up * -8.0f;
                _buttons.SetActive(true);
            }
            else
            {
                mCharacter.localPosition = Vector3.up * (-8.4f + 0.4f / 15 * aCounter);
            }
            aCounter ++;
            yield return 0;
        }
    }
    
    
    // ラベルをループ演出
    private IEnumerator loopClaerLabel()
    {
        // ラベルのループ表示.
        int aLabelNo  = 3;
        // Starting at 63 shows the first label, index 3, on the very first frame, since 63 is over
        // 60 and divisible by 3.
        int aCounter  = 3 * 21;
        // Ends only when _objects is deactivated, as close() does.
        while (_objects.activeSelf)
        {
            if (aCounter > 60)
            {
                if (aCounter % 3 == 0)
                {
                    setClearLabel(aLabelNo);
                    aLabelNo ++;
                    // After the last label the counter restarts at 0, so that label stays up for
                    // about 60 frames before label 3 returns.
                    if (aLabelNo == _clearLabels.Length)
                    {
                        aLabelNo = 3;
                        aCounter = 0;
                        
                        // 広告表示
                        if (wasAD == false)
                        {
                            wasAD = true;
                            SingletonMonoBehaviour<AdvertisementManager>.GetInstance().showInterstitial(AdInterstitialType.STAGE_CLEAR);
                        }
                        
                        // レビュー, シェア ダイアログ表示
                        if (wasDialog == false)
                        {
                            wasDialog = true;
                            showReviewShareDialog();
                        }
                    }
                }
            }
            aCounter ++;
            yield return 0;
        }
        
    }
    
    
    // キャラクターのステートを切り替える.
    private void setCharacterState(int iState)
    {
        // Activates only index iState and caches it; an out-of-range state hides every pose and
        // leaves the cached pose unchanged.
        for (int aNo = 0; aNo < _characters.Length; aNo ++)
        {
            if (aNo == iState)
            {
                _characters[aNo].gameObject.SetActive(true);
                mCharacter = _characters[aNo];
                mCharaRenderer = mCharacter.GetComponent<SpriteRenderer>();
            }
            else
            {
                _characters[aNo].gameObject.SetActive(false);
            }
        }
    }
    
    
    // ラベル表示切り替え
    private void setClearLabel(int iNo)
    {
        for (int aLabelNo = 0; aLabelNo < _clearLabels.Length; aLabelNo ++)
        {
            if (aLabelNo == iNo)
            {
                _clearLabels[aLabelNo].gameObject.SetActive(true);
            }
            else
            {
                _clearLabels[aLabelNo].gameObject.SetActive(false);
            }
        }
    }
    
    
    // エフェクト表示切り替え
    private void setClearEffect(int iNo)
    {
        for (int aEffectNo = 0; aEffectNo < _clearEffects.Length; aEffectNo ++)
        {
            if (aEffectNo == iNo)
            {
                _clearEffects[aEffectNo].gameObject.SetActive(true);
            }
            else
            {
                _clearEffects[aEffectNo].gameObject.SetActive(false);
            }
        }
    }
    
    
    // Review, Share ダイアログの表示
    private void showReviewShareDialog()
    {
        // The numbers are compared with the zero-based _curStageNo; a stage that isn't in the list
        // shows no dialog.
        for (int aNo = 0; aNo < dialogStageNos.Length; aNo ++)
        {
            if (mSceneCtrl._curStageNo == dialogStageNos[aNo])
            {
                if (aNo % 2 == 0)
                {
                    SingletonMonoBehaviour<ReviewView>.GetInstance().ViewReviewInGame(null);
                }
                else
                {
                    SingletonMonoBehaviour<ReviewView>.GetInstance().ViewShareInGame(null);
                }
            }
        }
    }
}
