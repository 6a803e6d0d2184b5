/*
 * Four-dial combination: tapping a lever steps its gauge from 0 to 8 and wraps, and the cover
 * hides once every gauge matches _trueLevels.
 */
using UnityEngine;

public class St046Lever : MonoBehaviour {
    public GameObject _cover;

    /// <summary>
    /// With these values lever 0 needs six taps from 0, lever 1 none, lever 2 three and lever 3
    /// five.
    /// </summary>
    public int[] _trueLevels = new int[] { 6, 0, 3, 5 };
    public int[] _gaugeLevels = new int[4];

    public Transform[] _levers;
    public St046Gauge[] _gauge;

    private TouchManager mTouchManager;

    /// <summary>
    /// Any mismatch arms this flag, so the clear sound plays once on the next matching check; since
    /// it starts false, a state that matches before any mismatch plays nothing.
    /// </summary>
    private bool isClearSE = false;

    [HideInInspector]
    public bool _wasClear {
        get {
            return checkClear();
        }
    }

    void Start() {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
    }

    void Update() {
        const bool _isClear = true;

        Transform _tappedObj = mTouchManager.TappedTransform();
        if(_tappedObj == null) return;

        for(int _cnt = 0; _cnt < _levers.Length; _cnt++) {
            if(_tappedObj == _levers[_cnt]) {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                _gaugeLevels[_cnt]++;
                // Nine-level cycle: a tap at 8 makes 9, which wraps to 0.
                if(_gaugeLevels[_cnt] > 8)
                    _gaugeLevels[_cnt] = 0;
                _gauge[_cnt].levelChange(_gaugeLevels[_cnt]);
                _cover.SetActive(checkClear() != _isClear);
            }
        }
    }

    private bool checkClear() {
        // Loops over _levers.Length, so _gaugeLevels and _trueLevels need at least that many
        // entries.
        for(int _cnt = 0; _cnt < _levers.Length; _cnt++) {
            if(_gaugeLevels[_cnt] != _trueLevels[_cnt]) {
                isClearSE = true;
                return false;
            }
        }
        if(isClearSE) {
            isClearSE = false;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        }

        return true;
    }
}
