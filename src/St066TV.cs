/*
 * A memory game on a TV with rounds in _answerCtrl: pressing the switch plays the current round's
 * panels one by one, then unlocks the touch buttons for a single answer. The correct button
 * advances mClearCnt and turns the TV off, so the switch must be pressed again for the next round;
 * a wrong button shows a miss lamp and restarts from the first round. Steps are chained with
 * Invoke, and clearing every round sets _wasOpen.
 */
using System;
using UnityEngine;

public class St066TV : MonoBehaviour 
{
    [Serializable]
    public class AnswerCtrl
    {
        public int answerNum;
        public GameObject[] _answerPanels;
    }

    /// <summary>
    /// Per round, answerNum is the touchButton index that must be tapped, and _answerPanels are
    /// shown in order before it.
    /// </summary>
    public AnswerCtrl[] _answerCtrl = new AnswerCtrl[4];

	[HideInInspector]
	public bool _wasOpen;

	TouchManager mTouchManager;

    bool mIsTVOn;

    int mClearCnt;
    /// <summary>
    /// Stays false while panels play, so answers wait until the sequence ends.
    /// </summary>
    bool mTouchButton;

    public GameObject[] touchButton;
    int mAnswerCount;

    int courseCount;

    int questionMax = 4;

    float reloadTime = 0.5f;

    public Transform _switch;
    public GameObject _switchOn;

    public GameObject[] screenPanel;

    public GameObject[] _CountLamp;
    public Sprite _MissLamp;
    public Sprite _DefaultLamp;

    public Sprite _defaultPanel;
    public Sprite _tapPanel;

	void Start()
	{
		mTouchManager =  SingletonMonoBehaviour<TouchManager>.GetInstance();

        setScreen();

		_switchOn.SetActive(false);
	}

    //ボタンに正解だけ表示を0.5秒おきにループして表示する関数

    void answerCourse()
        {

            // Every step after the first hides the previous panel and plays sound 20.
            if(courseCount > 0)
            {
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(20);

            _answerCtrl[mClearCnt]._answerPanels[courseCount - 1].SetActive(false);
            }
            _answerCtrl[mClearCnt]._answerPanels[courseCount].SetActive(true);
            courseCount++;



            // With three panels: panel 0 at 0 s, 1 at 0.5 s, 2 at 1.0 s, then screenOff at 1.5 s
            // hides panel 2. Invoke takes method names as strings, so renaming these methods
            // breaks the chain.
            if (courseCount < _answerCtrl[mClearCnt]._answerPanels.Length)
            {
            Invoke("answerCourse", reloadTime);
            }
            else
            {
            Invoke("screenOff", reloadTime);
            }

        }

        //正解の順番を表示し終わったら、スイッチOFF

        void screenOff()
        {
            mTouchButton = true;

            _answerCtrl[mClearCnt]._answerPanels[courseCount - 1].SetActive(false);
            _switchOn.SetActive(false);
        }

        void touchOff()
        {
            for (var i = 0; i < touchButton.Length; ++i)
            {
                touchButton[i].GetComponent<SpriteRenderer>().sprite = _defaultPanel;
            }
            mIsTVOn = false;
        }

	void Update()
	{
        //TVをつける
        if (mTouchManager.IsTapped(_switch) && !(_wasOpen) && !mIsTVOn)
        {
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(10);

            courseCount = 0;
            // Cancels a touchOff still pending from the last answer so it cannot turn the TV off
            // during the new playback.
            CancelInvoke("touchOff");
            touchOff();
            mIsTVOn = true;
            _switchOn.SetActive(true);
            mTouchButton = false;
            setScreen();
            Invoke("answerCourse", 0);
            // Loops over touchButton's length but indexes screenPanel, so screenPanel must be at
            // least as long.
            for (var i = 0; i < touchButton.Length; ++i)
            {
                screenPanel[i].GetComponent<SpriteRenderer>().sprite = _defaultPanel;
            }
        }
        //パネルをつける（パネルにカーソルを迎与したら）
        if (mTouchButton && !(_wasOpen) && mIsTVOn)
        {
            bool selectButton = false;
            for (var i = 0; i < touchButton.Length; ++i)
            {
                if (mTouchManager.IsTapped(touchButton[i].transform))
                {
                    selectButton = true;
                }
            }

            if (selectButton)
            {
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

                // Only the current round's answerNum button counts; any other tapped button is a
                // miss.
                if (mTouchManager.IsTapped(touchButton[_answerCtrl[mClearCnt].answerNum].transform))
                {
                    touchButton[_answerCtrl[mClearCnt].answerNum].GetComponent<SpriteRenderer>().sprite = _tapPanel;

                    mClearCnt++;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(6);

                    mAnswerCount = 0;

                    mTouchButton = false;

                    setScreen();

                    Invoke("touchOff", 0.5f);

                    // Checked after the increment, so mClearCnt equal to the round count means
                    // every round was answered.
                    if (mClearCnt == _answerCtrl.Length)
                    {
                        _wasOpen = true;
                        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
                    }

                }
                else
                {
                    for (var i = 0; i < touchButton.Length; ++i)
                    {
                        if (mTouchManager.IsTapped(touchButton[i].transform))
                        {
                            touchButton[i].GetComponent<SpriteRenderer>().sprite = _tapPanel;
                        }
                    }
                    // The miss lamp goes at the failed round's index before mClearCnt resets;
                    // setScreen clears it 0.5 s later.
                    _CountLamp[mClearCnt].SetActive(true);
                    _CountLamp[mClearCnt].GetComponent<SpriteRenderer>().sprite = _MissLamp;

                    mAnswerCount = 0;

                    mClearCnt = 0;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ERROR);

                    mIsTVOn = false;
                    Invoke("setScreen", 0.5f);
                    Invoke("touchOff", 0.5f);

                }
            }


        }
    }

    void setScreen()
    {
        // Resets the first questionMax (4) lamps, so _CountLamp needs at least four, then lights
        // one per cleared round.
        for (var i = 0; i < questionMax; ++i)
        {
            _CountLamp[i].SetActive(false);
            _CountLamp[i].GetComponent<SpriteRenderer>().sprite = _DefaultLamp;
        }
        for (var i = 0; i < mClearCnt; ++i)
        {
            _CountLamp[i].SetActive(true);
        }
    }
}
