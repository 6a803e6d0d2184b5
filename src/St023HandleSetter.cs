/*
 * Lets the player place a selected item on this object and then spin it by dragging a finger
 * around its center. Before the item is set, a tap on the object while the scene's selected item
 * has the ID _useItemId uses up that item and shows _handle_on. After that, a touch that begins on
 * the object starts a hold, and each frame the change in the finger's angle around the object is
 * added to mRotate when it is forward. mRotate sets this object's z rotation and the rotation of
 * every symbol. Sound effect 19 restarts after each 360 degrees of finger travel and stops on
 * release.
 */
using UnityEngine;

public class St023HandleSetter : MonoBehaviour
{
	[HideInInspector]
	public bool						_wasSet;
	public string					_useItemId = "item006";
	public GameObject				_handle_on;
	/// <summary>
	/// Even indices copy the handle's rotation and odd indices get the negated angles, so
	/// neighbouring symbols turn in opposite directions.
	/// </summary>
	public Transform[]				_symbols = new Transform[4];

	private Sc03Main				mSceneCtrl;
	private TouchManager			mTouchManager;

	private Transform				mTransform;
	private float					mRotate;
	private Vector3					mDefPos;

	private Vector2					mPrevPos;
	private Vector2					mCurPos;
	private float					mDeltaAngle;

	private bool					mIsHold;
	private int						mFingerId;

	private bool					mWasPlayedSe;
	private float					mSeCnt;

	private void Start()
	{
		mSceneCtrl = FindObjectOfType<Sc03Main>();
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

		mTransform = transform;
		_handle_on.SetActive(false);
	}

	private void Update()
	{
		//アイテムをセットして回せるようにする
		if(!_wasSet)
		{
			if(mSceneCtrl.getSelectItem() != null)
			{
				if(mSceneCtrl.getSelectItem().StringID == _useItemId)
				{
					if(mTouchManager.IsTapped(mTransform))
					{
						_handle_on.SetActive(true);
						mSceneCtrl.releaseItem( _useItemId );
						_wasSet = true;
					}
				}
			}
		}

		//回す処理
		if(_wasSet)
		{
			//置いたアイテムをドラッグすると回転する
			if(!mIsHold && mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId))
			{
				if(mTouchManager.IsTouched(mTransform))
				{
					mIsHold = true;

					mCurPos = s2w(mTouchManager.TouchPosition(mFingerId));
					mPrevPos = mCurPos;
				}
			}

			if(mIsHold)
			{
				if(mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId))
				{
					// Setting mSeCnt to 360 makes the next hold play the sound on its first frame.
					// A first hold starts from 0, so it stays silent until a full turn builds up.
					mIsHold = false;

					//SE再生用に位置を調整
					mSeCnt = 360.0f;

					//停止
					SingletonMonoBehaviour<SoundManager>.GetInstance().StopSE(19);
				}
				else
				{
					if( mSeCnt >= 360.0f ){
						SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(19);
						mSeCnt = 0.0f;
					}
					mCurPos = s2w(mTouchManager.TouchPosition(mFingerId));

					// 360 minus the atan2 angle grows as the finger moves clockwise, and % 360
					// keeps it in the 0 to 360 range. A finger straight above the center gives 360
					// - 90 = 270.
					float c = (360.0f - Mathf.Atan2(mCurPos.y - mTransform.position.y, mCurPos.x - mTransform.position.x )*Mathf.Rad2Deg)%360; 
					float p = (360.0f - Mathf.Atan2(mPrevPos.y - mTransform.position.y, mPrevPos.x - mTransform.position.x )*Mathf.Rad2Deg)%360; 

					mDeltaAngle = c - p;

					mSeCnt += Mathf.Abs( mDeltaAngle );
				
					//nearest移動
					if(mDeltaAngle < -180)
						mDeltaAngle = (360+mDeltaAngle)%360;

					if(mDeltaAngle > 180)
						mDeltaAngle = mDeltaAngle-360;

					// Only forward motion is added, so dragging backwards never unwinds the
					// handle.
					if(mDeltaAngle > 0)
						mRotate += mDeltaAngle;

					mPrevPos = mCurPos;
				}
			}

			Vector3 dst = mTransform.eulerAngles;
			// The angle is negated so the object turns clockwise with the finger.
			dst.z = -mRotate;

			mTransform.eulerAngles = dst;

			for(int i = 0; i < _symbols.Length; i++)
			{
				if(i%2 == 0)
					_symbols[i].eulerAngles = dst;
				else
					_symbols[i].eulerAngles = -dst;
			}

		}
	}

	/// <summary>
	/// Converts a touch position from screen space to world space through the main camera.
	/// </summary>
	private Vector3 s2w(Vector3 iScreenPoint)
	{
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
}
