/*
 * Marks this object as tapped the first time it is touched and turns its sprite red; later taps
 * change nothing.
 */
using UnityEngine;

public class St001TapPanel1 : MonoBehaviour
{
	[HideInInspector]public bool _wasTapped;

	TouchManager mTouchManager;
	Transform mTransform;

	void Start ()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
	}

	void Update ()
	{
		if ( !_wasTapped && mTouchManager.IsTapped( mTransform ) ) {
			_wasTapped = true;
			GetComponent<SpriteRenderer>().color = Color.red;
			Debug.Log("Tapped : " + gameObject.name, gameObject);
		}
	}
}
