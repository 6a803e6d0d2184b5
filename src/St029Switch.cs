/*
 * Opens a cover and then counts switch presses. _coverClose can be tapped open only after handleOn
 * has been called, which St029Gyro does. Once the cover is open, each tap on this switch lights
 * the next buttonLight entry. The fifth tap plays the clear sound and sets _wasTapped, which St029
 * reads.
 */
using UnityEngine;

public class St029Switch : MonoBehaviour
{
	[HideInInspector]
	public bool				_wasTapped;
	
	public GameObject		_handleOn;	
	private bool isHandleOn;
	
	private int 			tapCaunt;
	public GameObject[]		buttonLight;
	
	
	public GameObject		_coverClose;
	public GameObject		_coverOpen;
	private bool isCover = true;
	private TouchManager	mTouchManager;
	private Transform		mTransform;
	
	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		
		mTransform = transform;
		_handleOn.SetActive(false);
		
		
		_coverOpen.SetActive(false);
		
		for (int i = 0; i < buttonLight.Length; i++) {
			buttonLight[i].SetActive(false);
		}
	}
	
	private void Update()
	{
		//スイッチ押せるようにしたよ
		if (!_wasTapped && !isCover) {
			if(mTouchManager.IsTapped(mTransform))
			{//SE再生
				SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (SoundManager.SEID.CLICK);
				
				// The light is chosen before the count goes up, so taps one to five light indices
				// 0 to 4 and buttonLight needs at least five entries.
				buttonLight[tapCaunt].SetActive(true);
				
				tapCaunt ++;
				if(tapCaunt == 5){
					//SE再生
					SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (SoundManager.SEID.CLEAR);
					_wasTapped = true;
				}
				
			}
		}
		if(mTouchManager.IsTapped(_coverClose.transform) && isHandleOn){
			//カバーが空く
			_coverClose.SetActive(false);
			_coverOpen.SetActive(true);
			_handleOn.SetActive(false);
			
			// Clearing isCover is what lets the switch-press branch above run from the next frame.
			isCover = false;
			//SE再生
			SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (29);
		}
		
	}
	
	public void handleOn(){
		_handleOn.SetActive(true);
		isHandleOn = true;
	}
	
}
