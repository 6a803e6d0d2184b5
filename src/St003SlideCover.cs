/*
 * Draggable cover that moves only along x and follows the finger that first touched it. Its opened
 * state is derived from its position each time it is read.
 */
using UnityEngine;

public class St003SlideCover : MonoBehaviour
{
	[HideInInspector]
	public bool _wasOpened{
		get{
			// mTransform is set in Start, so reads before then report closed.
			if (this.mTransform == null) {
				return false;
			}
			return this.mTransform.position.x < -1.2f;
		}
	}

	TouchManager mTouchManager;
	Transform mTransform;

	float mDefPosX;

	/// <summary>
	/// Id of the finger holding the cover; -1 once it is released.
	/// </summary>
	int mFingerId;
	bool mIsHold;
	/// <summary>
	/// Offset between the finger's world x and the cover's x when grabbed, so the cover doesn't
	/// jump to the finger.
	/// </summary>
	float mDiff;
	bool mWasPlayedSe;

	void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
		mDefPosX = mTransform.position.x;
	}

	void Update()
	{
		// A hold starts only on a touch that begins on this cover. Any other touch is ignored
		// until the current hold ends.
		if ( !mIsHold && mTouchManager.EqualPhase( TouchPhase.Began, out mFingerId ) && mTouchManager.IsTouched( mTransform ) ) {
			mDiff = s2w( mTouchManager.TouchPosition( mFingerId ) ).x - mTransform.position.x;
			mIsHold = true;
		}
		if ( mIsHold ) {
			if ( mTouchManager.EqualPhase( TouchPhase.Ended, mFingerId ) ) {
				mFingerId = -1;
				mIsHold = false;
				mWasPlayedSe = false;
			} else {
				Vector3 aPos = mTransform.position;
				// The slide sound plays once per hold, as soon as the movement reported for this
				// frame exceeds 1.
				if (!this.mWasPlayedSe && mTouchManager.Movement().magnitude > 1.0f) { 
					this.mWasPlayedSe = true;
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( 4 );
				}
				// For example, with the cover at x 0 grabbed at finger x 0.5 (offset 0.5), moving
				// the finger to -1.5 puts the cover at -2.0, which is below -1.2 and counts as
				// opened.
				aPos.x = s2w( mTouchManager.TouchPosition( mFingerId ) ).x - mDiff;
				// The cover stays between -2.7 and its starting x, so it never moves right of
				// where it began.
				aPos.x = Mathf.Clamp( aPos.x, -2.7f, mDefPosX );
				mTransform.position = aPos;
			}
		}
	}

	Vector3 s2w( Vector3 iScreenPoint )
	{
		return Camera.main.ScreenToWorldPoint( iScreenPoint );
	}
}
