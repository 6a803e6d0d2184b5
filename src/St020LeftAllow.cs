/*
 * The first time the accelerometer shows the device tilted one way, this tweens the object's x to
 * movePoint over one second via iTween.
 */
using UnityEngine;


public class St020LeftAllow : MonoBehaviour
{

	private Vector3 _m_vAccel_L = Vector3.zero;//ローパス

	private Vector3 _m_vAccel_Start = Vector3.zero;

	private bool _m_bInit;

	public float movePoint;

	bool move;


	// Update is called once per frame
	void Update()
	{

		Vector3 accel = new Vector3(-Input.acceleration.y, Input.acceleration.x, -Input.acceleration.z);

		_m_vAccel_L = 0.9f * _m_vAccel_L + 0.1f * accel;
		{
			if (!_m_bInit)
			{
				_m_vAccel_Start = new Vector3(0.01f, 0.0f, 0.0f);

				_m_bInit = true;
			}

			if(!move)
			{ 
				// accel.y holds the raw acceleration x, so this needs that value to be negative;
				// move keeps the tween from firing twice.
				if ((accel.x < 0.8f) && accel.y < 0)
				{

					iTween.MoveTo(gameObject, iTween.Hash("x", movePoint, "time", 1.0f));
					move=true;
				}
	}

		}

	}

}
