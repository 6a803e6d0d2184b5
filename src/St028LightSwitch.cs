/*
 * A covered light switch. The first tap plays sound effect 4 and slides the cover to local x 3.8.
 * Each later tap plays sound effect 5 and turns the light state on or off, showing or hiding
 * _curtain to match. The curtain starts hidden.
 */
using UnityEngine;

public class St028LightSwitch : MonoBehaviour
{
	public Transform					_cover;
	public GameObject					_curtain;
	
	private TouchManager				mTouchManager;
	
	private Transform					mTransform;
	private bool						mIsCovered;
	private bool						mIsLightOn;
	
	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		
		mTransform = transform;
		mIsCovered = true;
		_curtain.SetActive(false);
	}
	
	private void Update()
	{
		if(mTouchManager.IsTapped(mTransform))
		{
			if(mIsCovered)
			{	//SE再生
				SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (4);
				mIsCovered = false;
				
				Vector3 p = _cover.localPosition;
				p.x = 3.8f;
				
				_cover.localPosition =  p;
			}
			else
			{
				mIsLightOn = !mIsLightOn;	//SE再生
				SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (5);
				_curtain.SetActive(mIsLightOn);
			}			
		}
	}
}
