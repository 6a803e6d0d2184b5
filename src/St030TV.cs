using UnityEngine;

/// <summary>
/// A flick-sequence puzzle on a TV. Tapping the switch turns the TV on or off. While the TV is on,
/// the screen for the current step is shown, and each flick is compared with mTrueDirs for that
/// step. A match advances the step and a mismatch goes back to step 0. After five matches, the
/// clear sound plays, _wasOpen is set, and every screen and the switch light are turned off.
/// </summary>
public class St030TV : MonoBehaviour
{
	[HideInInspector]
	public bool				_wasOpen;
	public Transform		_switch;
	public GameObject		_switchOn;
	public GameObject[]		_screens = new GameObject[5];
	
	private TouchManager	mTouchManager;
	
	private bool			mIsTVOn;
	
	private int				mClearCnt;
	
	/// <summary>
	/// These are the Vector3 constants converted to Vector2, which drops their z.
	/// </summary>
	private Vector2[]		mTrueDirs = new Vector2[] 
	{
		Vector3.left,
		Vector3.right,
		Vector3.up,
		Vector3.right,
		Vector3.right
		
	};
	
	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		setScreen(-1);
		
		_switchOn.SetActive(false);
	}
	
	private void Update()
	{
		if(!_wasOpen)
		{
			if(mTouchManager.IsTapped(_switch))
			{
				mIsTVOn = !mIsTVOn;
				_switchOn.SetActive(mIsTVOn);
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( 10 );
				
				if(mIsTVOn)
					setScreen(mClearCnt);
				else
					setScreen(-1);
			}
			
			if(mIsTVOn && !_wasOpen)
			{
				if(mTouchManager.IsFlicked())
				{
					Debug.Log(mTouchManager.Flick4Direction().normalized);

					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(30);

					if(mTouchManager.Flick4Direction().normalized == mTrueDirs[mClearCnt])
					{
						mClearCnt ++;
						
						if(mClearCnt >= _screens.Length)
						{
							SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
							_wasOpen = true;
							setScreen(-1);
						}
						else
						{
							setScreen(mClearCnt);
						}
					}
					else
					{
						mClearCnt = 0;
						// A wrong flick shows the first screen again.
						setScreen(0);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The argument -1 hides every screen, and any other value shows only the screen at that index.
	/// Once _wasOpen is true, every call turns everything off, including the switch light.
	/// </summary>
	private void setScreen(int iClearCnt)
	{
		if(!_wasOpen)
		{
			for(int i = 0; i < _screens.Length; i++)
			{
				_screens[i].SetActive(i == iClearCnt);
			}
			
			if(iClearCnt == _screens.Length)
				_screens[_screens.Length-1].SetActive(true);
		}
		else
		{
			foreach(GameObject screen in _screens)
				screen.SetActive(false);
			_switchOn.SetActive(false);
		}
	}
}
