/*
 * Lever puzzle: tapping lever i advances _gaugeLevels[i] and shows the matching St063Gauge sprite,
 * and the cover is hidden once every level equals _trueLevels. _wasClear reruns checkClear on
 * every read, and isClearSE lets the clear sound play once each time the levers go from unsolved
 * to solved.
 */
using UnityEngine;

public class St063Lever : MonoBehaviour 
{
    // Local value *****************************************************

    public GameObject _cover;
    //カバー用

    public Transform[] _levers;

    /// <summary>
    /// Every target lies inside the 0 to 6 range the levels cycle through.
    /// </summary>
    public int[] _trueLevels = {6,0,3,5};

    /// <summary>
    /// Indexed in parallel with _levers, _trueLevels and _gauge, so each needs at least as many
    /// entries as _levers.
    /// </summary>
    public int[] _gaugeLevels = new int[4];

    public St063Gauge[] _gauge;

    [HideInInspector]
	//外部からフラグは見えない
    public bool _wasClear
    {
        get{return checkClear();}
    }

    // local value
    TouchManager mTouchManager;

    bool isClearSE = false;

    // unity method ****************************************************

    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

    }

    void Update()
    {
        Transform tapped = mTouchManager.TappedTransform();

        if (tapped == null) return;
        //nullだったら処理終わり

        for (var i = 0; i < _levers.Length; ++i)
        {

            if (tapped == _levers[i])
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

                ++_gaugeLevels[i];
                // Cycles 0 to 6, so each gauge needs 7 sprites.
                if (_gaugeLevels[i] > 6)
                {
                    _gaugeLevels[i] = 0;
                }

                _gauge[i].levelChange(_gaugeLevels[i]);
                // Checked after each tap as well as each frame by the stage, so the clear sound
                // plays from whichever check first finds the levers solved.
                _cover.SetActive(!checkClear());
                //タップした時、クリアしていなければ隠す
                //クリアしたら、残す


            }
        }

    }

    bool checkClear()
    {
        for (var i = 0; i < _levers.Length; ++i)
        {
            if (_gaugeLevels[i] != _trueLevels[i]) 
            {
                isClearSE = true;
                return false;
            }
        }

        if (isClearSE)
        {
            isClearSE = false;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        }

        return true;
    }
}
