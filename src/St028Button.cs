/*
 * A press panel. While the button is touched or locked, _panel slides toward this button's
 * position in steps of 0.1 and stops 0.55 units from where it started. When the button is released
 * and not locked, the panel slides back and hides the first child, _touched. St028Buttons reads
 * _isTouched and calls setLock once the button is part of a solved pair.
 */
using UnityEngine;

public class St028Button : MonoBehaviour
{
	public GameObject	_touched
		;

	public Transform	_panel;

	/// <summary>
	/// This returns false until Start has assigned _touched.
	/// </summary>
	public bool			_isTouched											// タップされたか
	{
		get
		{
			if (_touched == null)
				return false;

			return mIsTouched;
		}
	}

	private TouchManager	mTouchManager;
	private Transform		mTransform;
	
	private Vector3			mDefPos;
	private Vector3			mTgtPos;
	
	private bool			mIsLocked;
	private bool			mIsTouched;
	
	public void setLock()
	{
		mIsLocked = true;
	}
	
	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		
		mTransform = transform;
		mDefPos = _panel.localPosition;
		mTgtPos = mTransform.localPosition;
		// The target keeps the panel's starting z, so the panel moves only in its own plane.
		mTgtPos.z = mDefPos.z;
		
		
		_touched = mTransform.GetChild(0).gameObject;
		_touched.SetActive(false);
	}
	
	private void Update()
	{
		if(mTouchManager.IsTouched(mTransform))
		{
			if(!mIsTouched)
			{
				mIsTouched = true;
				//タップしたSE
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
				//タッチ開始時SE再生
				SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (27);
			}
		}
		else
		{
			// mIsTouched goes false whenever the button is not touched, even when it is locked. A
			// locked panel stays out only through mIsLocked.
			mIsTouched = false;
			
			if(!mIsLocked)
			{
				if(Vector3.Distance(_panel.localPosition, mDefPos) > 0.04f)
					_panel.localPosition += (mDefPos - _panel.localPosition).normalized * 0.1f;
				
				// Snapping within 0.1 stops the 0.1 steps from overshooting. A distance of 0.15
				// steps to 0.05 and then snaps in the same frame.
				if(Vector3.Distance(_panel.localPosition, mDefPos) <= 0.1f)
					_panel.localPosition = mDefPos;
				
				if(_touched.activeSelf)
				{
					_touched.SetActive(false);
					
					//タッチ中止時SE再生
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(27);
				}
			}
		}
		
		if(mIsTouched || mIsLocked)
		{
			if(Vector3.Distance(_panel.localPosition, mDefPos) < 0.55f)
				_panel.localPosition += (mTgtPos - _panel.localPosition).normalized * 0.1f;
			
			// Overshoot is clamped onto the line at exactly 0.55. A step from 0.5 to 0.6 ends at
			// 0.55.
			if(Vector3.Distance(_panel.localPosition, mDefPos) >= 0.55f)
				_panel.localPosition = mDefPos + (mTgtPos - mDefPos).normalized * 0.55f;
			
			_touched.SetActive(true);
		}
	}
}
