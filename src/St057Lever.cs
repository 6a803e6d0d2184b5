/*
 * Runs a rotating-lever lock in which each tapped lever steps through four orientations, drawn as
 * z rotations of 0, -90, -180 and -270 degrees. checkClear compares each lever's step with
 * _trueAngles. It runs through _wasClear, which also plays the clear sound once when the levers
 * first match after a mismatch.
 */
using UnityEngine;

public class St057Lever : MonoBehaviour
{
    /// <summary>
    /// Steps per lever, editable in the Inspector, and Start turns each lever to its stored step.
    /// checkClear reads this array and _trueAngles by _levers index, so neither may be shorter than
    /// _levers.
    /// </summary>
    public int[] mAngles = new int[9];
    public int[] _trueAngles = {2, 0, 3, 3, 0, 6, 1, 1};
    public GameObject _cover;
    public Transform[] _levers;
    private TouchManager mTouchManager = null;
    private bool isClearSE = false;


    [HideInInspector]
    public bool _wasClear
    {
        get { return checkClear(); }
    }


    /// <summary>
    /// 全てのレバーの向きを初期化
    /// </summary>
    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        for (int i = 0; i < _levers.Length; i++)
        {
            Vector3 angle = _levers[i].eulerAngles; // レバー iのオブジェクトの角度を得る
            angle.z = -90f*mAngles[i];
            _levers[i].eulerAngles = angle;
        }
    }


    /// <summary>
    /// レバーがタップされたら角度を進める
    /// </summary>
    void Update()
    {
        var tapped = mTouchManager.TappedTransform();
        if (tapped == null)
        {
            return;
        }

        for (int i = 0; i < _levers.Length; i++)
        {
            // レバーの数だけ実行
            if (tapped == _levers[i]) // タップの位置がレバー番号 i ならば
            {
                // click音再生
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                mAngles[i]++; // 角度を進める
                // Steps wrap from 3 back to 0, so a tap at step 3 resets the lever's z to 0
                // degrees.
                if (mAngles[i] == 4) // 角度値が４になったら
                {
                    mAngles[i] = 0; // 0に戻す
                }
                Vector3 angle = _levers[i].eulerAngles; // レバー iのオブジェクトの角度を得る
                angle.z = -90f*mAngles[i]; // 角度を合わせる
                _levers[i].eulerAngles = angle;
            }
        }
    }


    /// <summary>
    /// クリア判定
    /// </summary>
    /// <returns><c>true</c>, if clear was checked, <c>false</c> otherwise.</returns>
    private bool checkClear()
    {
        for (int i = 0; i < _levers.Length; i++)
        {
            if (mAngles[i] != _trueAngles[i])
            {
                // Arms the clear sound on any mismatch; isClearSE starts false, so levers that
                // already match at the outset clear without the sound.
                isClearSE = true;
                return false;
            }
        }

        if (isClearSE == true)
        {
            isClearSE = false;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        }

        return true;
    }
}
