/*
 * Runs a colour puzzle in which the circles are set one at a time, in array order, to the sprite
 * indices in mTrueSprNos. A tap on the current circle advances its sprite, and a tap on the next
 * circle moves on once the current one matches. Any other tap resets every circle. Input stops
 * once the puzzle is cleared.
 */
using UnityEngine;

public class St013ColorCircles : MonoBehaviour
{
    public Sprite[] _colorReses = new Sprite[6];

    [HideInInspector]
    public bool _wasClear;

    public Transform[] _circles;

    TouchManager mTouchManager;
    SpriteRenderer[] mCircleRenderers;

    int[] mSprNos = new int[6];
    /// <summary>
    /// checkClear reads these targets by circle index, so _circles must have no more than five
    /// entries.
    /// </summary>
    int[] mTrueSprNos = new int[] { 1, 3, 4, 2, 5 };

    /// <summary>
    /// Index of the circle being set; every circle before it already shows its target.
    /// </summary>
    int mClearCnt;

    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mCircleRenderers = new SpriteRenderer[_circles.Length];
        for(int i=0; i<_circles.Length; ++i)
        {
            mCircleRenderers[i] = _circles[i].GetComponent<SpriteRenderer>();
            mCircleRenderers[i].sprite = _colorReses[mSprNos[i]];
        }
    }

    void Update()
    {
        if(_wasClear == false)
        {
            for(int i=0; i<_circles.Length; ++i)
            {
                if(mTouchManager.IsTapped(_circles[i]))
                {
                    SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                    if(mClearCnt == i)
                    {
                        mSprNos[i]++;
                        // With six sprites, index 5 wraps back to 0.
                        if(mSprNos[i] >= _colorReses.Length)
                        {
                            mSprNos[i] = 0;
                        }
                        mCircleRenderers[i].sprite = _colorReses[mSprNos[i]];
                        checkClear();
                    }
                    else if(i != 0 && mClearCnt + 1 == i && mSprNos[i-1] == mTrueSprNos[i-1])
                    {
                        mClearCnt++;
                        mSprNos[i]++;
                        if (mSprNos[i] >= _colorReses.Length)
                        {
                            mSprNos[i] = 0;
                        }
                        mCircleRenderers[i].sprite = _colorReses[mSprNos[i]];
                    }
                    else
                    {
                        reset();
                    }
                    // Only the first tapped circle in a frame is handled.
                    break;
                }
            }
        }
    }

    void reset()
    {
        mClearCnt = 0;
        for (int i = 0; i < _circles.Length; ++i)
        {
            mSprNos[i] = 0;
            mCircleRenderers[i].sprite = _colorReses[mSprNos[i]];
        }
    }

    void checkClear()
    {
        for (int i = 0; i < _circles.Length; ++i)
        {
            if (mSprNos[i] != mTrueSprNos[i])
            {
                _wasClear = false;
                return;
            }
        }

        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        _wasClear = true;
    }
}
