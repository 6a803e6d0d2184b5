/*
 * Lever puzzle: tapping lever i advances its level, wrapping after the last sprite of gauge i, and
 * the cover is hidden once every level equals _trueLevels. _wasClear reruns checkClear on every
 * read, and isClearSE lets the clear sound play once each time the levers go from unsolved to
 * solved.
 */
using UnityEngine;

public class St065Lever : MonoBehaviour 
{
    // Local value *****************************************************

    public GameObject _cover;
    //カバー用

    public Transform[] _levers;

    /// <summary>
    /// Indexed per lever, as is _gauge, so each needs at least as many entries as _levers.
    /// </summary>
    public int[] _trueLevels = {6,0,3,5};

    int[] _gaugeLevels = new int[4];

    public St065Gauge[] _gauge;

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
        // Resized to one level per lever, all starting at 0, replacing the four-entry default.
        _gaugeLevels = new int[_levers.Length];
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
                // With 7 sprites levels run 0 to 6, so each _trueLevels entry must be below its
                // gauge's sprite count to be reachable.
                if (_gaugeLevels[i] > _gauge[i].level.Length -1)
                {
                    _gaugeLevels[i] = 0;
                }

                _gauge[i].levelChange(_gaugeLevels[i]);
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
