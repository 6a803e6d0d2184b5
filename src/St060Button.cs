/*
 * One tappable digit: each tap plays a click and advances the shown number, and _isTrue re-parses
 * the text to compare it with _trueNo.
 */
using UnityEngine;

public class St060Button : MonoBehaviour 
{
	// Local value *****************************************************
	public TextMesh _num;
	public int _trueNo;

	TouchManager mTouchManager;
	Transform mTransform;

    public bool _isTrue{get{return int.Parse(_num.text) == _trueNo;}}

	// unity method ****************************************************
	void Start()
	{
		mTouchManager =  SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}
	void Update()
	{
		if (mTouchManager.IsTapped(mTransform))
		{
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);

			int num = int.Parse(_num.text) + 1;
			// Wraps 9 back to 1, so tapping never produces 0.
			if (num > 9)
			{
				num = 1;
			}

			_num.text = num.ToString();
		}

	}
}
