/*
 * Stage cleared by St065Lever that also runs a hint pillar: holding the hint switch raises the
 * pillar and sinks the switch sprite, and releasing lets both fall back. Each time the pillar
 * returns fully down after a release, its sprite changes to the next entry of hints, so each press
 * and release shows one new hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class St065 : StageBase 
{
	// Local value *****************************************************
	public St065Lever _lever;
    public override bool clearFlg() { return _lever._wasClear; }

    // Hint pillar *******
    public Transform hintSwitch;
    public Transform _rightSwitchSprite;
    public Transform hintPillar;
    public Sprite[] hints;
    int hintNumber = 0;

    //スイッチ押下タイム
    float mHoldTime;

    //スイッチ押下フラグ
    bool mIsHold;

    //フィンガーID
    int mFingerId;

    bool isNextHint = false;
    //ヒント変更用

    protected override void Start()
    {
        base.Start();
    }
    
	// unity method ****************************************************
	protected override void Update()
	{
		base.Update();
        _clearHole.SetActive(clearFlg());

        // At 5 per second, mHoldTime travels between 0 and 1 in 0.2 seconds.
        float speed = 5.0f;
        //コインを上に伸ばして、数字を変える
        hintPillar.localPosition = new Vector3(hintPillar.localPosition.x, -1.0f + mHoldTime * 1.49f, hintPillar.localPosition.z);
        _rightSwitchSprite.localPosition = new Vector3(_rightSwitchSprite.localPosition.x, 0.16f - mHoldTime * 0.9f, _rightSwitchSprite.localPosition.z);

        if (!mIsHold)
        {
            // A hold only starts with a touch that begins on the switch.
            if (pTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) &&
                pTouchManager.IsTouched(hintSwitch))
            {
                mIsHold = true;
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(27);
            }

            mHoldTime -= Time.deltaTime * speed;

            if (mHoldTime < 0)
            {
                mHoldTime = 0;

                if (isNextHint)
                {
                    hintPillar.GetComponent<SpriteRenderer>().sprite = hints[hintNumber];

                    hintNumber++;
                    // hintNumber cycles 0 to 5, so hints needs six sprites; the first completed
                    // release shows hints[0].
                    if (hintNumber > 5)
                    {
                        hintNumber = 0;
                    }
                    
                    isNextHint = false;
                    //一度変更したら、goboolにする
                }
            }
        }
        if (mIsHold)
        {
            //タッチ終了時にフラグを落とす
            if (pTouchManager.EqualPhase(TouchPhase.Ended, mFingerId) ||
                !pTouchManager.IsTouched(hintSwitch))
            {
                mIsHold = false;
                isNextHint = true;
            }
            else
            //どちらの条件も当てはまらない場合は、下の処理を行う
            {
                mHoldTime += Time.deltaTime * speed;

                if (mHoldTime > 1)
                {
                    mHoldTime = 1;
                }
            }
        }
	}

	// FadeInからstartGameAsync()が呼ばれmain loopが始まる時に一度だけ実行
	public override IEnumerator initializeAsync()
	{
		yield return StartCoroutine(base.initializeAsync());
		Debug.Log("initialize St016");
	}

	// when change next scene, and destoryed object this scene. after FadeOut
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

}
