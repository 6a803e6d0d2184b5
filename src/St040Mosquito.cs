/*
 * A mosquito that circles its start point and fades away while the smoke is on, destroying itself
 * at zero alpha. When touched, it hides for a while and nudges the stage's cover upward.
 */
using UnityEngine;

public class St040Mosquito : MonoBehaviour {

	public St040			_stageCtrl;
	public St040Smoke		_smoke;

	private TouchManager	mTouchManager;
	private Transform		mTransform;
	private SpriteRenderer	mRenderer;

	//移動
	private Vector3			mDefPos;
	private float			mSpeed;
	private float			mRndCnt;
	//移動が円でーす
	private float			mCnt;

	//押されたときの処理
	private int				mFingerId;
	private bool			mIsPressed;
	private int				mPressedCnt;

	void Start () {
		mTouchManager	= SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform		= transform;
		mRenderer		= GetComponent<SpriteRenderer>();
		mDefPos			= mTransform.position;
		// Gives a random orbit speed of 0.0016 to 0.096 radians per frame; Random.Range(0, 2)
		// returns 0 or 1, which picks the sign and so the direction.
		mSpeed			= Random.Range(0.0016f, 0.096f) * (Random.Range(0, 2) == 0 ? -1.0f : 1.0f);
		// This is the ratio of vertical to horizontal frequency, so the path is a Lissajous-like
		// figure rather than a circle.
		mRndCnt			= Random.Range(0.75f, 1.6f);
	}
	
	void Update () {

		//煙にあたっていると薄くなる
		if (_smoke._isOn){
			Color col = mRenderer.color;
			// From alpha 1, losing 0.0024 per frame takes 417 smoke frames to drop below zero and
			// destroy the mosquito.
			col.a -= 0.0024f;
			if (col.a < 0){
				Destroy(gameObject);
				return;
			}
			mRenderer.color = col;
		}

		//押されたとき動く処理
		if (!mIsPressed){
			// A mosquito that is already pressed ignores new touches until it reappears.
			if (mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) && 
				mTouchManager.IsTouched(mTransform, Camera.main, mFingerId, -1)){
				mIsPressed = true;
				mPressedCnt = 0;
				mRenderer.enabled = false;
				_stageCtrl.coverUp();
			}
		}
		if (mIsPressed){
			// The post-increment compares the old value, so the mosquito reappears on the 122nd
			// Update counting the press frame.
			if (mPressedCnt++ > 120){
				mIsPressed = false;
				mRenderer.enabled = true;
			}
		}

		// w2s gives screen pixels while the limits 0 and 1 are viewport units, and the wrap result
		// is replaced by the orbit position set below anyway.
		if (w2s(mTransform.position).x < 0){
			Vector3 pos = mTransform.position;
			pos.x = v2w(Vector3.right * 0.99f).x;
			mTransform.position = pos;
		}
		if (w2s(mTransform.position).x > 1){
			Vector3 pos = mTransform.position;
			pos.x = v2w(Vector3.right * 0.01f).x;
			mTransform.position = pos;
		}
		if (w2s(mTransform.position).y < 0){
			Vector3 pos = mTransform.position;
			pos.y = v2w(Vector3.up * 0.99f).y;
			mTransform.position = pos;
		}
		if (w2s(mTransform.position).y > 1){
			Vector3 pos = mTransform.position;
			pos.y = v2w(Vector3.up * 0.01f).y;
			mTransform.position = pos;
		}

		// Position is rebuilt each frame from the start point plus a unit-sized offset of
		// sin(mCnt) and cos(mCnt * mRndCnt); mCnt 0 gives an offset of (0, 1).
		mTransform.position = mDefPos + new Vector3(Mathf.Sin(mCnt), Mathf.Cos(mCnt * mRndCnt), 0);
		mCnt += mSpeed;
	}

	private Vector3 w2s(Vector3 iWorldPoint){
		return Camera.main.WorldToScreenPoint(iWorldPoint);
	}

	private Vector3 v2w(Vector3 iViewPoint){
		return Camera.main.ViewportToWorldPoint(iViewPoint);
	}
}
