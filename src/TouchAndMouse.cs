using UnityEngine;

/// <summary>
/// One finger as TouchManager sees it; TouchSensor fills it from a touch and MouseTouchSensor from
/// the mouse. Positions are screen coordinates; times are Time.realtimeSinceStartup.
/// </summary>
public abstract class TouchAndMouse
{
	// Set by SetTouch in a frame that has this finger; InitUpdate clears it.
	public bool			isActive;
	public Touch		pTouch;
	public TouchPhase	phase;
	public Vector2		position;
	public Vector2		beganPosition;
	public Vector2		deltaPosition;
	// Path length along each axis since the touch began.
	public Vector2		movement;
	// Offset from beganPosition.
	public Vector2		moveDirection;
	public float		touchBeganTime;
	public float		touchEndTime;
	public float		touchDeltaTime;

	public abstract void InitUpdate ();

	public abstract void SetTouch (int iFingerID);
}
