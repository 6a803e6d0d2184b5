/*
 * A puzzle of four tiles. Each tap on a tile moves its sprite to the next one in _sprites, and
 * then the four indices are compared with _trueNums. When all four match, the clear sound plays
 * and _wasOpen latches, after which taps are ignored.
 */
using UnityEngine;

public class St027Buttons : MonoBehaviour
{
	[HideInInspector]
	public		bool				_wasOpen;
	public		Sprite[]			_sprites = new Sprite[6];
	public		int[]				_trueNums = new int[4];
	public		St027Button[]		_buttons = new St027Button[4];

	private		TouchManager		mTouchManager;
	
	private		int					mClearCnt;
	
	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		
		// Every tile starts on sprite 0.
		for(int i = 0; i < _buttons.Length; i++)
			_buttons[i].setSprite(_sprites[0], 0);

		
	}
	
	private void Update()
	{
		if(!_wasOpen)
		{
			if(mTouchManager.IsTapped())
			{
				Transform tapped = mTouchManager.TappedTransform();
				
				if(tapped != null)
				{
					for(int i = 0; i < _buttons.Length; i++)
					{
						if(tapped == _buttons[i].transform)
						{
							int num = _buttons[i]._spriteNo + 1;
							// The index wraps. With six sprites, index 5 + 1 = 6 goes back to 0.
							if(num >= _sprites.Length)
								num = 0;
							_buttons[i].setSprite(_sprites[num], num);
							//SE再生
							SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
							checkClear();
						}
					}
				}
			}
		}
	}
	
	public void checkClear()
	{
		// Only the first four tiles are compared, so _buttons and _trueNums each need at least
		// four entries.
		for(int i = 0; i < 4; i++)
		{
			if(_buttons[i]._spriteNo != _trueNums[i])
			{
				_wasOpen = false;
				return;
			}
		}

		//SE再生
		SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (SoundManager.SEID.CLEAR);
		_wasOpen = true;
	}
}
