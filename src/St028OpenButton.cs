using UnityEngine;

/// <summary>
/// The final open button. Taps do nothing until _buttons has reported _wasOpen. The first tap after
/// that plays the clear sound and sets _wasOpen, which St028 reads as the stage clear.
/// </summary>
public class St028OpenButton : MonoBehaviour
{
	[HideInInspector]
	public bool				_wasOpen;
	public St028Buttons		_buttons;

	private TouchManager	mTouchManager;
	private Transform		mTransform;

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}

	private void Update()
	{
		if(_buttons._wasOpen)
		{
			if(!_wasOpen)
			{

				if(mTouchManager.IsTapped(mTransform))
				{//SE再生
					SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (SoundManager.SEID.CLEAR);
					_wasOpen = true;
				}
			}
		}
	}
}
