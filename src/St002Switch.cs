/*
 * Switch that latches on at the first tap: it sets _wasTapped, plays the clear sound and shows the
 * _on object.
 */
using UnityEngine;

public class St002Switch : MonoBehaviour
{
	[HideInInspector]public bool _wasTapped;
	public GameObject _on;

	TouchManager mTouchManager;
	Transform mTransform;

	void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
		_on.SetActive(false);
	}

	void Update ()
	{
		if ( !_wasTapped && mTouchManager.IsTapped( mTransform ) ) {
			_wasTapped = true;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( SoundManager.SEID.CLEAR ); 
			_on.SetActive(true);
		}
	}
}
