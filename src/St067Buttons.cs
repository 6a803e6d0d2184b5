/*
 * Button grid: a tap whose hit object is one of the St067Button children calls that button's
 * change and re-checks the grid, and the puzzle counts as open once every button's isTrue holds,
 * after which taps are ignored.
 */
using UnityEngine;

public partial class St067Buttons : MonoBehaviour
{
	// Local value *****************************************************
	[HideInInspector] public bool _wasOpen;
	public Transform _buttonsParent;
	public St067Button[] _buttons = new St067Button[12];
	private TouchManager mTouchManager;
	public Sprite _deactive, _active;
	private bool isClearSE;
	private int mFingerId;

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		// Overwrites the 12-slot inspector array with the buttons found under _buttonsParent.
		_buttons = _buttonsParent.GetComponentsInChildren<St067Button>();
	}
	private void Update()
	{
		if(mTouchManager.IsTapped(out mFingerId))
		{
			if(!_wasOpen)
			{
				Transform t = mTouchManager.TappedTransform(Camera.main, mFingerId, 1048576);
				if(t != null)
				{
					for(int i=0; i<_buttons.Length; i++)
					{
						if(t == _buttons[i].transform)
						{
							SoundManager.GetInstance().PlaySE(SE.TAP_FRAME);
							_buttons[i].change();
							checkClear();
							break;
						}
					}
				}
			}
		}
	}
	private void checkClear()
	{
		for(int i=0; i<_buttons.Length; i++)
		{
			if(!_buttons[i].isTrue())
			{
				_wasOpen = false;
				return;
			}
		}
		// Since taps stop once _wasOpen is set, this success sound plays once.
		SoundManager.GetInstance().PlaySE(SE.TRUE_DOT);
		_wasOpen = true;
	}
}
