/*
 * Holds four levers whose gauge levels are shown as sprites through St016Gauge. Each tap raises a
 * level by one, wrapping from 6 to 0. The cover is hidden only while every level equals
 * _trueLevels.
 */
using UnityEngine;

public class St016Lever : MonoBehaviour
{
    /// <summary>
    /// These are read by lever index along with _gaugeLevels and _gauge, so none may be shorter
    /// than _levers.
    /// </summary>
    public int[] _trueLevels = new int[] { 6, 0, 3, 5 };
    public int[] _gaugeLevels = new int[4];

    public GameObject _cover;
    public Transform[] _levers;
    public St016Gauge[] _gauge;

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
                _gaugeLevels[i] += 1;
                // There are seven levels, so the gauges need sprites for 0 to 6; 6 plus one tap
                // gives 0.
                if(_gaugeLevels[i] > 6)
                {
                    _gaugeLevels[i] = 0;
                }
                _gauge[i].levelChange(_gaugeLevels[i]);

                _cover.SetActive(!checkClear());
            }
        }

    }

    /// <summary>
    /// A mismatch sets isClearSE and the following full match clears it and plays the sound, so
    /// constant polling sounds it once per solve.
    /// </summary>
    bool checkClear()
    {
        for (int i = 0; i < _levers.Length; ++i)
        {
            if (_gaugeLevels[i] != _trueLevels[i])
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
