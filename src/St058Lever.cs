using UnityEngine;

/// <summary>
/// St058のギミック レバー
/// </summary>
public class St058Lever : MonoBehaviour
{
    /// <summary>
    /// Every target lies within the gauges' 0 to 6.
    /// </summary>
    public int[] _trueLevels = {6, 0, 3, 5}; //正解の値
    public int[] _gaugeLevels = new int[4]; //現在のゲージの状態

    public GameObject _cover; //未クリアならカバーを表示
    public Transform[] _levers; //レバーのオブジェクト
    public St058Gauge[] _gauge; //ゲージ値を管理するオブジェクト

    private TouchManager mTouchManager = null;
    private bool isClearSE = false;


    /// <summary>
    /// シーンクリアー判定.
    /// </summary>
    /// <returns><c>true</c>, シーンクリアー, <c>false</c> クリアまだ.</returns>
    [HideInInspector]
    public bool _wasClear
    {
        get { return checkClear(); }
    }


    /// <summary>
    /// タップされたら値をすすめる
    /// </summary>
    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
    }


    /// <summary>
    /// タップされた時のみ判定
    /// </summary>
    void Update()
    {
        const bool clear_flg = true;
        var tapped = mTouchManager.TappedTransform();
        if (tapped == null)
        {
            return;
        }

        for (int i = 0; i < _levers.Length; i++)
        {
            if (tapped == _levers[i])
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK); 
                _gaugeLevels[i]++;
                // Gauge cycles 0 to 6.
                if (_gaugeLevels[i] > 6)
                {
                    _gaugeLevels[i] = 0;
                }
                _gauge[i].levelChange(_gaugeLevels[i]);
                // Cover is hidden only while every gauge matches.
                _cover.SetActive(!(checkClear() == clear_flg));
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
            if (_gaugeLevels[i] != _trueLevels[i])
            {
                // Arms the clear sound for the next time every gauge matches.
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
