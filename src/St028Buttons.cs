/*
 * Eight press buttons are arranged in a circle. They are solved in four stages, and each stage
 * needs one listed pair of buttons held at the same time. In a frame where the held buttons are
 * exactly the current pair, those buttons are locked pressed and mClearCnt advances. After the
 * fourth pair, _wasOpen is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class St028Buttons : MonoBehaviour
{
	[HideInInspector]
	public bool							_wasOpen;
	public St028Button[]				_buttons = new St028Button[8];

	private int							mClearCnt;
	private List<St028Button>			mTappedList;
	
	private int[][]						mTrueNos = new int[4][];
	private int[]						_trueNo1 = new int[] {2,6};
	private int[]						_trueNo2 = new int[] {0,7};
	private int[]						_trueNo3 = new int[] {3,4};
	private int[]						_trueNo4 = new int[] {5,1};

	private void Start()
	{
		setButtonsPos();

		mTrueNos[0] = _trueNo1;
		mTrueNos[1] = _trueNo2;
		mTrueNos[2] = _trueNo3;
		mTrueNos[3] = _trueNo4;

		mTappedList = new List<St028Button>();
	}

	private void Update()
	{
		if(!_wasOpen)
		{
			// cnt counts the held buttons that belong to the current pair, and tapCnt counts every
			// held button.
			int cnt = 0;
			int tapCnt = 0;
			
			for(int i = 0; i < _buttons.Length; i++)
			{
				if(_buttons[i]._isTouched)
				{
					tapCnt++;
					mTappedList.Add(_buttons[i]);
					
					for(int j = 0; j < mTrueNos[mClearCnt].Length; j++ )
					{
						if(i == mTrueNos[mClearCnt][j])
						{
							cnt++;
							break;
						}
					}
				}
			}
			
			// Extra buttons block the match. For stage 0, the pair {2,6}, holding buttons 2 and 6
			// gives 2 and 2. Holding 2, 6 and 1 gives tapCnt 3 against cnt 2.
			if(tapCnt == cnt && cnt == mTrueNos[mClearCnt].Length)
			{
				foreach(St028Button button in mTappedList)
					button.setLock();
				
				mClearCnt++;
				
				if(mClearCnt >= mTrueNos.Length)
					_wasOpen = true;
			}
			
			// Only this frame's presses are kept.
			mTappedList.Clear();
		}
	}

	private void setButtonsPos()
	{
		int len =_buttons.Length;
		int i = 0;

		for(i = 0; i < len; i++)
		{
			Vector3 p = _buttons[i].transform.position;
			// The buttons sit 1.5 units around this object, each 360/len degrees apart and offset
			// by half a step. With 8 buttons, button 0 is at 22.5 degrees, which gives x -0.57 and
			// y 1.39, and the order runs counter-clockwise from just left of the top.
			p.x = -Mathf.Sin(360.0f/len*(i+0.5f) *Mathf.Deg2Rad)* 1.5f + transform.position.x;
			p.y = Mathf.Cos(360.0f/len*(i+0.5f) *Mathf.Deg2Rad)* 1.5f + transform.position.y;
			_buttons[i].transform.position = p;
		}
	}
}
