/*
 * Copies the Unity touch whose fingerId matches iFingerID into the TouchAndMouse fields: Began
 * resets timing and movement, Ended records the elapsed time, and every phase after Began adds
 * absolute movement. InitUpdate clears isActive and SetTouch sets it.
 */
using UnityEngine;

public class TouchSensor : TouchAndMouse
{
	public override void InitUpdate ()
	{
		isActive = false;
	}

	public override void SetTouch (int iFingerID)
	{
		// With no matching touch, pTouch keeps its earlier value and is processed again.
		foreach ( Touch t in Input.touches ) {
			if ( t.fingerId == iFingerID ) {
				pTouch = t;
				break;
			}
		}
		
		if ( pTouch.phase == TouchPhase.Began ) {
			touchBeganTime		= Time.realtimeSinceStartup;
			touchEndTime		= touchBeganTime;
			touchDeltaTime		= 0.0f;
			beganPosition		= pTouch.position;
			deltaPosition		= Vector2.zero;
			movement			= Vector2.zero;
		}
		else if ( pTouch.phase == TouchPhase.Ended ) {
			touchEndTime		= Time.realtimeSinceStartup;
			touchDeltaTime		= touchEndTime - touchBeganTime;
			deltaPosition		= pTouch.deltaPosition;
			movement			+= new Vector2( deltaPosition.x * Mathf.Sign( deltaPosition.x ), deltaPosition.y * Mathf.Sign( deltaPosition.y ) );
			moveDirection		= pTouch.position - beganPosition;
		} else {
			// Moved, Stationary and Canceled phases reach here.
			deltaPosition		= pTouch.deltaPosition;
			movement			+= new Vector2( deltaPosition.x * Mathf.Sign( deltaPosition.x ), deltaPosition.y * Mathf.Sign( deltaPosition.y ) );
			moveDirection		= pTouch.position - beganPosition;
		}
		
		phase		= pTouch.phase;
		position	= pTouch.position;
		
		isActive = true;
	}
}
