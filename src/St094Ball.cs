/*
 * A ball that can be dragged and dropped on a saucer. A touch on the ball grabs it and first takes
 * it off its saucer; while held it follows the finger, and on release it is added to a saucer
 * under the finger that accepts it. When neither held nor on a saucer, it falls back to its
 * starting height.
 */
using UnityEngine;

public class St094Ball : MonoBehaviour
{
	public St094Saucer[] _saucer;
	public int _weight;
	private TouchManager mTouchManager;
	private Transform mTransform;
	private Vector3 mDefPos;
	private int mFingerId;
	private Vector3 mDiff;
	private bool mIsHold;
	private St094Saucer mOnSaucer;
	private bool mIsOnSaucer;

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
		mDefPos = mTransform.position;
		gameObject.layer = 20;
		Debug.Log(LayerMask.NameToLayer("UI"));
	}
	private void Update()
	{
		if(!mIsHold)
		{
			if(mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) && mTouchManager.IsTouched(mTransform, Camera.main, mFingerId, ~0))
			{
				mIsHold = true;
				if(mIsOnSaucer)
				{
					mIsOnSaucer = false;
					SoundManager.GetInstance().PlaySE(SE.LEVER);
					mOnSaucer.removeBall(this);
				}
				// Only the x and y of the grab offset are kept, and z is pinned to the start depth
				// while dragging.
				mDiff = (Vector2)s2w(mTouchManager.TouchPosition(mFingerId)) - (Vector2)mTransform.position;
			}
			else if(!mIsOnSaucer)
			{// 落下.
				Vector3 p = mTransform.position;
				// The ball falls 0.1 world units per Update, stops at its start y, and stays
				// within viewport x 0.01 to 0.99.
				p.y -= 0.1f;
				if(p.y < mDefPos.y) { p.y = mDefPos.y; }
				if(w2v(p).x <= 0) { p.x = v2w(Vector3.right*0.01f).x; }
				if(w2v(p).x >=1 ) { p.x = v2w(Vector3.right*0.99f).x; }
				mTransform.position = p;
			}
		}
		if(mIsHold)
		{
			if(mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId))
			{
				mIsHold = false;
				for(int i=0; i<_saucer.Length; i++)
				{
					Debug.Log(_saucer[i].transform);
					// The mask leaves out layer 20, which Start gives the ball.
					if(mTouchManager.IsTouched(_saucer[i].transform, Camera.main, mFingerId, ~(1 << 20)) && _saucer[i].addBall(this))
					{
						SoundManager.GetInstance().PlaySE(SE.TAP_NORMAL);
						SoundManager.GetInstance().PlaySE(SE.LEVER);
						mOnSaucer = _saucer[i];
						mIsOnSaucer = true;
					}
				}
			}
			else
			{
				Vector3 p = mTransform.position;
				p = s2w(mTouchManager.TouchPosition(mFingerId)) - mDiff;
				p.z = mDefPos.z;
				mTransform.position = p;
			}
		}
	}
	private Vector3 s2w(Vector3 iScreenPoint)
	{
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
	private Vector3 w2v(Vector3 iWorldPoint)
	{
		return Camera.main.WorldToViewportPoint(iWorldPoint);
	}
	private Vector3 v2w(Vector3 iViewPoint)
	{
		return Camera.main.ViewportToWorldPoint(iViewPoint);
	}
}
