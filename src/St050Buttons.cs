/*
 * Runs a twelve-button code lock. Start scatters the buttons by swapping their positions. Update
 * then checks each tapped button against a fixed tap order held in _trueNos. A correct tap
 * advances mClearCnt and a wrong one resets it. Completing the whole order plays the clear sound
 * and sets _wasOpen, and after that no tap is handled.
 */
using UnityEngine;

public class St050Buttons : MonoBehaviour
{
    [HideInInspector]
    public bool _wasOpen = false;
    public Transform[] _buttons = new Transform[12];

    private TouchManager mTouchManager = null;
    /// <summary>
    /// Button indices in the order they must be tapped. Shuffling swaps positions only, so an index
    /// keeps naming the same button wherever it lands on screen.
    /// </summary>
    private int[] _trueNos = { 11, 10, 9, 8, 3, 2, 1, 0, 7, 6, 5, 4 };
    private int mClearCnt = 0;


    private void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        shuffle ();
    }


    private void Update()
    {
        if( !_wasOpen && mTouchManager.IsTapped () ) {
            var tapped = mTouchManager.TappedTransform ();
            if( tapped != null ) {
                for( int i = 0; i < _buttons.Length; ++i ) {
                    if (tapped == _buttons [i].transform) {  
                        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                        if( i == _trueNos[ mClearCnt ] ) {
                            ++mClearCnt;
                            if( mClearCnt >= _trueNos.Length ) {
                                // clear SE 再生
                                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);     
                                _wasOpen = true;
                            }
                        } else {
                            // The wrong tap does not count as a first step: with progress at 3,
                            // tapping button 11 resets progress to 0, not to 1.
                            mClearCnt = 0;
                        }
                        break;
                    }
                }
            }
        }
    }


    private void shuffle()
    {
        for( int i = 0; i < _buttons.Length; ++i ) {
            int r = Random.Range( 0, _buttons.Length );
            if( i != r ) {
                change( _buttons[i], _buttons[r] );
            }
        }
    }


    private void change( Transform a, Transform b )
    {
        var wk = a.position;
        a.position = b.position;
        b.position = wk;
    }
}
