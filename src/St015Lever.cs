/*
 * Runs a seven-lever puzzle. Each tap moves a lever's step back and forth between 0 and 2 and
 * turns the lever 45 degrees per step around z. The cover is hidden once every step equals
 * _trueAngles. The clear sound plays on the first check that finds a full match after a mismatch.
 */
using UnityEngine;

public class St015Lever : MonoBehaviour
{
    public GameObject _cover;

    public Transform[] _levers;
    /// <summary>
    /// Targets per lever. A target of 1 is first reached after one tap and a target of 2 after two
    /// taps. Levers whose target is 0 already match at the start.
    /// </summary>
    public int[] _trueAngles = new int[] { 2, 2, 0, 0, 1, 2, 2 };
    int[] mAngles = new int[7]; //初期値全部0の配列
    /// <summary>
    /// These are the step directions, +1 or -1. mAngles and this array both hold seven entries, so
    /// _levers must not be longer.
    /// </summary>
    int[] mVecs = new int[] { 1, 1, 1, 1, 1, 1, 1 };

    TouchManager mTouchManager;

    bool isClearSE;

    [HideInInspector]
    public bool _wasClear
    {
        get { return checkClear(); }
    }

    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
    }

    void Update()
    {
        Transform tapObj = mTouchManager.TappedTransform();

        if (tapObj == null)
        {
            return;
        }

        for (int i = 0; i < _levers.Length; ++i)
        {
            if (tapObj == _levers[i])
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                mAngles[i] += mVecs[i];

                // Reversing at 0 and 2 makes the sequence from 0 go 1, 2, 1, 0, 1, so each value
                // repeats every four taps.
                if (mAngles[i] == 0 || mAngles[i] == 2)
                {
                    mVecs[i] *= -1;
                }
                Vector3 angle = _levers[i].eulerAngles;
                // Steps 0, 1 and 2 give z angles of 0, -45 and -90; only z is replaced, and the x
                // and y angles are kept.
                angle.z = -45 * mAngles[i];
                _levers[i].eulerAngles = angle;

                _cover.SetActive(!checkClear());
            }
        }

    }

    bool checkClear()
    {
        for(int i=0; i < _levers.Length; ++i)
        {
            if(mAngles[i] != _trueAngles[i])
            {
                isClearSE = true;
                return false;
            }
        }

        //クリア時直後のみSE鳴らす
        if (isClearSE == true)
        {
            isClearSE = false;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        }
        return true;
    }


}
