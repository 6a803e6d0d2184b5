/*
 * Three-button ordered puzzle: each button can be pressed once, lights its red marker and is
 * recorded in a queue. When three presses are recorded, checkClear compares their order with 1, 2,
 * 3. touchFlg is set by St001 and gates all input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class St001BtnNums : MonoBehaviour
{
	[HideInInspector]public bool		_wasClear;
	
	public Transform	_btn01;
	public Transform	_btn02;
	public Transform	_btn03;
	
	public GameObject	_red01;
	public GameObject	_red02;
	public GameObject	_red03;
	
	SoundManager		mSoundManager;
	TouchManager		mTouchManager;
	Queue<Transform>	mBtnQueue;
	public bool			touchFlg;

	void Start ()
	{
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		
		_red01.SetActive( false );
		_red02.SetActive( false );
		_red03.SetActive( false );
		
		mBtnQueue = new Queue<Transform>();
	}

	void Update ()
	{
		// The else-if chain accepts at most one button per frame, and a lit button ignores further
		// taps.
		if ( touchFlg )
		{
			if ( !_red01.activeSelf && mTouchManager.IsTapped( _btn01 ) )
			{
				mSoundManager.PlaySE( SoundManager.SEID.CLICK );
			 	_red01.SetActive( true );
				mBtnQueue.Enqueue( _btn01 );
				checkClear();
			}
			else if ( !_red02.activeSelf && mTouchManager.IsTapped( _btn02 ) )
			{
				mSoundManager.PlaySE( SoundManager.SEID.CLICK );
			 	_red02.SetActive( true );
				mBtnQueue.Enqueue( _btn02 );
				checkClear();
			}
			else if ( !_red03.activeSelf && mTouchManager.IsTapped( _btn03 ) )
			{
				mSoundManager.PlaySE( SoundManager.SEID.CLICK );
			 	_red03.SetActive( true );
				mBtnQueue.Enqueue( _btn03 );
				checkClear();
			}
		}
	}

	/// <summary>
	/// Runs only once three presses are recorded; fewer leave the queue and markers unchanged.
	/// </summary>
	void checkClear()
	{
		if ( mBtnQueue.Count >= 3 )
		{
			// Comparison stops at the first wrong button. On success all three are dequeued and
			// the markers stay lit, so no further press is possible.
			if ( mBtnQueue.Dequeue() == _btn01 && mBtnQueue.Dequeue() == _btn02 && mBtnQueue.Dequeue() == _btn03 )
			{
				if (!_wasClear) {
					// The clear sound plays only on the first success.
					mSoundManager.PlaySE( SoundManager.SEID.CLEAR );
				}
				_wasClear = true;
			}
			else
			{
				// A wrong order empties the queue and turns every marker off so the player can
				// retry.
				mBtnQueue.Clear();
				_red01.SetActive( false );
				_red02.SetActive( false );
				_red03.SetActive( false );
			}
		}
	}
}
