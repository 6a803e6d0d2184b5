/*
 * One digit counter that St064Buttons drives through two phases: countUp steps 0 to 9 and wraps to
 * 0, and nextPhase resets it to 0 and shows the _phase2 sprite. _isTrue checks _trueNo1 in phase 0
 * and _trueNo2 in phase 1, and is false in any later phase.
 */
using UnityEngine;

public class St064Button : MonoBehaviour 
{
	// Local value *****************************************************
    public int _trueNo1;
    public int _trueNo2;
    public SpriteRenderer _phase2;
    public TextMesh _text;

    int mCnt;
    int mPhase;


    [HideInInspector]
    public bool _isTrue{get{return (mPhase == 0 && mCnt == _trueNo1) || (mPhase == 1 && mCnt == _trueNo2);}}

	// unity method ****************************************************
	void Start()
	{
        mCnt = int.Parse(_text.text);
        _phase2.enabled = false;
	}

    public void countUp()
    {
        mCnt++;
        if (mCnt > 9)
        {
            mCnt = 0;
        }
        _text.text = mCnt.ToString();

    }

    public void nextPhase()
    {
        mPhase ++;
        _phase2.enabled = true;
        mCnt = 0;
        _text.text = mCnt.ToString();
    }

}
