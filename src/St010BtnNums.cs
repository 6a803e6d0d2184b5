/*
 * Checks that four buttons are pressed in the order 1, 2, 3, 4. A press lights the button's red
 * marker and queues the button. Once all four are queued, checkClear compares the queue with the
 * required order. It then either marks the puzzle cleared, or empties the queue and turns off all
 * markers so the player can try again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class St010BtnNums : MonoBehaviour
{
    [HideInInspector]
    public bool _wasClear;

    public Transform _btn01;
    public Transform _btn02;
    public Transform _btn03;
    public Transform _btn04;

    public GameObject _red01;
    public GameObject _red02;
    public GameObject _red03;
    public GameObject _red04;

    TouchManager mTouchManager;
    Queue<Transform> mBtnQueue;

    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

        _red01.SetActive(false);
        _red02.SetActive(false);
        _red03.SetActive(false);
        _red04.SetActive(false);

        mBtnQueue = new Queue<Transform>();
    }

    void Update()
    {
        // The else-if chain handles at most one press per frame. A lit marker blocks a second
        // press of the same button, so each button enters the queue at most once.
        if (_red01.activeSelf == false && mTouchManager.IsTapped(_btn01))
        {
            _red01.SetActive(true);
            mBtnQueue.Enqueue(_btn01);
            checkClear();
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
        }
        else if (_red02.activeSelf == false && mTouchManager.IsTapped(_btn02))
        {
            _red02.SetActive(true);
            mBtnQueue.Enqueue(_btn02);
            checkClear();
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
        }
        else if (_red03.activeSelf == false && mTouchManager.IsTapped(_btn03))
        {
            _red03.SetActive(true);
            mBtnQueue.Enqueue(_btn03);
            checkClear();
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
        }
        else if (_red04.activeSelf == false && mTouchManager.IsTapped(_btn04))
        {
            _red04.SetActive(true);
            mBtnQueue.Enqueue(_btn04);
            checkClear();
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
        }
    }

    void checkClear()
    {
        // Since no button repeats, the count reaches 4 only when every button has been pressed.
        if (mBtnQueue.Count >= 4)
        {
            // The && chain stops dequeuing at the first mismatch. For example, the order 2, 1, 3,
            // 4 fails on the first entry, and Clear below removes the rest. On success all markers
            // stay lit, which blocks any further presses.
            if (mBtnQueue.Dequeue() == _btn01 && mBtnQueue.Dequeue() == _btn02 &&
                mBtnQueue.Dequeue() == _btn03 && mBtnQueue.Dequeue() == _btn04)
            {
                _wasClear = true;
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
            }
            else
            {
                mBtnQueue.Clear();
                _red01.SetActive(false);
                _red02.SetActive(false);
                _red03.SetActive(false);
                _red04.SetActive(false);
            }
        }
    }
}
