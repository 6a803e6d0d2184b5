/*
 * Turns mouse input into the touch fields inherited from TouchAndMouse, treating iFingerID as the
 * mouse button index. SetTouch fills times, positions and phase from the button state, and
 * InitUpdate clears isActive while SetTouch sets it, even when no branch ran.
 */
using UnityEngine;

public class MouseTouchSensor : TouchAndMouse
{
	/// <summary>
	/// Position at the previous SetTouch, used for per-call deltas.
	/// </summary>
	private Vector2		mLatePosition;

	public override void InitUpdate ()
	{
		isActive = false;
	}

	public override void SetTouch (int iFingerID)
	{
		Vector2 aMousePosition = new Vector2( Input.mousePosition.x, Input.mousePosition.y );
		
		if ( Input.GetMouseButtonDown( iFingerID ) ) {
			touchBeganTime		= Time.realtimeSinceStartup;
			touchEndTime		= touchBeganTime;
			touchDeltaTime		= 0.0f;
			beganPosition		= aMousePosition;
			mLatePosition		= aMousePosition;
			position			= aMousePosition;
			deltaPosition		= Vector2.zero;
			movement			= Vector2.zero;
			phase				= TouchPhase.Began;
		}
		else if ( Input.GetMouseButtonUp( iFingerID ) ) {
			touchEndTime		= Time.realtimeSinceStartup;
			touchDeltaTime		= touchEndTime - touchBeganTime;
			moveDirection		= aMousePosition - beganPosition;
			deltaPosition		= aMousePosition - mLatePosition;
			// Multiplying each axis by its sign gives absolute values, so a delta of (-3, 4) adds
			// (3, 4); Mathf.Sign(0) is 1, so zero adds zero.
			movement			+= new Vector2( deltaPosition.x * Mathf.Sign( deltaPosition.x ), deltaPosition.y * Mathf.Sign( deltaPosition.y ) );
			phase				= TouchPhase.Ended;
		}
		else if ( Input.GetMouseButton( iFingerID ) ) {
			position		= aMousePosition;
			deltaPosition	= aMousePosition - mLatePosition;
			mLatePosition	= aMousePosition;
			moveDirection	= aMousePosition - beganPosition;
			movement		+= new Vector2( deltaPosition.x * Mathf.Sign( deltaPosition.x ), deltaPosition.y * Mathf.Sign( deltaPosition.y ) );
			phase			= TouchPhase.Moved;
		}
		
		isActive = true;
	}
}
