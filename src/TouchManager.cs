using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads the fingers once a frame through its sensors: one TouchSensor a touch, or, while there
/// is no touch, the MouseTouchSensor as finger 0. A tap ends where it began, soon and with little
/// movement; a flick ends soon after a longer move. Objects are found by a raycast from the
/// finger's screen point.
/// </summary>
public class TouchManager : SingletonMonoBehaviour<TouchManager>
{
	// Screen pixels and seconds.
	private const float TAP_MOVEMENT = 20.0f;
	private const float TAP_TIME = 0.5f;
	private const float FLICK_DISTANCE = 50.0f;
	private const float FLICK_TIME = 0.15f;
	private const float RAY_DISTANCE = 10000.0f;
	private const int ALL_LAYERS = -1;

	private Dictionary<int, TouchSensor> mTouchSensors = new Dictionary<int, TouchSensor>();
	private MouseTouchSensor mMouseSensor = new MouseTouchSensor();
	// The fingers of this frame, in the order they were read, with their sensors.
	private List<int> mFingerIds = new List<int>();
	private Dictionary<int, TouchAndMouse> mSensors = new Dictionary<int, TouchAndMouse>();
	private int mUpdatedFrame = -1;

	void Update()
	{
		updateSensors();
	}

	/// <summary>
	/// Runs once a frame, from Update or from the first question asked in the frame, whichever
	/// comes first.
	/// </summary>
	private void updateSensors()
	{
		if(mUpdatedFrame == Time.frameCount) {
			return;
		}
		mUpdatedFrame = Time.frameCount;

		foreach(TouchSensor aSensor in mTouchSensors.Values) {
			aSensor.InitUpdate();
		}
		mMouseSensor.InitUpdate();
		mFingerIds.Clear();
		mSensors.Clear();

		if(Input.touchCount > 0) {
			foreach(Touch aTouch in Input.touches) {
				TouchSensor aSensor;
				if(!mTouchSensors.TryGetValue(aTouch.fingerId, out aSensor)) {
					aSensor = new TouchSensor();
					mTouchSensors.Add(aTouch.fingerId, aSensor);
				}
				aSensor.SetTouch(aTouch.fingerId);
				mFingerIds.Add(aTouch.fingerId);
				mSensors[aTouch.fingerId] = aSensor;
			}
		} else if(Input.GetMouseButtonDown(0) || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) {
			mMouseSensor.SetTouch(0);
			mFingerIds.Add(0);
			mSensors[0] = mMouseSensor;
		}
	}

	private TouchAndMouse getSensor(int iFingerId)
	{
		updateSensors();
		TouchAndMouse aSensor;
		return mSensors.TryGetValue(iFingerId, out aSensor) ? aSensor : null;
	}

	private List<int> getFingerIds()
	{
		updateSensors();
		return mFingerIds;
	}

	private bool isTap(TouchAndMouse iSensor)
	{
		return iSensor.phase == TouchPhase.Ended && iSensor.touchDeltaTime <= TAP_TIME && iSensor.movement.magnitude <= TAP_MOVEMENT;
	}

	private bool isFlick(TouchAndMouse iSensor)
	{
		return iSensor.phase == TouchPhase.Ended && iSensor.touchDeltaTime <= FLICK_TIME && iSensor.moveDirection.magnitude >= FLICK_DISTANCE;
	}

	private Transform hitTransform(Camera iCamera, Vector2 iScreenPoint, int iLayerMask)
	{
		RaycastHit aHit;
		if(Physics.Raycast(iCamera.ScreenPointToRay(iScreenPoint), out aHit, RAY_DISTANCE, iLayerMask)) {
			return aHit.collider.transform;
		}
		return null;
	}

	public bool IsTapped()
	{
		int aFingerId;
		return IsTapped(out aFingerId);
	}

	public bool IsTapped(out int oFingerId)
	{
		foreach(int aFingerId in getFingerIds()) {
			if(isTap(mSensors[aFingerId])) {
				oFingerId = aFingerId;
				return true;
			}
		}
		oFingerId = -1;
		return false;
	}

	public bool IsTapped(Transform iTransform)
	{
		foreach(int aFingerId in getFingerIds()) {
			Transform aTapped = TappedTransform(Camera.main, aFingerId, ALL_LAYERS);
			if(aTapped != null && aTapped == iTransform) {
				return true;
			}
		}
		return false;
	}

	public Transform TappedTransform()
	{
		foreach(int aFingerId in getFingerIds()) {
			Transform aTapped = TappedTransform(Camera.main, aFingerId, ALL_LAYERS);
			if(aTapped != null) {
				return aTapped;
			}
		}
		return null;
	}

	public Transform TappedTransform(int iFingerId, int iLayerMask)
	{
		return TappedTransform(Camera.main, iFingerId, iLayerMask);
	}

	/// <summary>
	/// The object under a tap that ends this frame, when the tap began on it too; else null.
	/// </summary>
	public Transform TappedTransform(Camera iCamera, int iFingerId, int iLayerMask)
	{
		TouchAndMouse aSensor = getSensor(iFingerId);
		if(aSensor == null || !isTap(aSensor)) {
			return null;
		}
		Transform aEnded = hitTransform(iCamera, aSensor.position, iLayerMask);
		if(aEnded == null || aEnded != hitTransform(iCamera, aSensor.beganPosition, iLayerMask)) {
			return null;
		}
		return aEnded;
	}

	public bool IsTouched(Transform iTransform)
	{
		foreach(int aFingerId in getFingerIds()) {
			if(IsTouched(iTransform, Camera.main, aFingerId, ALL_LAYERS)) {
				return true;
			}
		}
		return false;
	}

	public bool IsTouched(Transform iTransform, Camera iCamera, int iFingerId)
	{
		return IsTouched(iTransform, iCamera, iFingerId, ALL_LAYERS);
	}

	/// <summary>
	/// Whether the finger is on iTransform in this frame.
	/// </summary>
	public bool IsTouched(Transform iTransform, Camera iCamera, int iFingerId, int iLayerMask)
	{
		TouchAndMouse aSensor = getSensor(iFingerId);
		if(aSensor == null) {
			return false;
		}
		Transform aHit = hitTransform(iCamera, aSensor.position, iLayerMask);
		return aHit != null && aHit == iTransform;
	}

	public bool EqualPhase(TouchPhase iPhase, int iFingerId)
	{
		TouchAndMouse aSensor = getSensor(iFingerId);
		return aSensor != null && aSensor.phase == iPhase;
	}

	public bool EqualPhase(TouchPhase iPhase, out int oFingerId)
	{
		foreach(int aFingerId in getFingerIds()) {
			if(mSensors[aFingerId].phase == iPhase) {
				oFingerId = aFingerId;
				return true;
			}
		}
		oFingerId = -1;
		return false;
	}

	/// <summary>
	/// Screen position of the finger in this frame.
	/// </summary>
	public Vector2 TouchPosition(int iFingerId)
	{
		TouchAndMouse aSensor = getSensor(iFingerId);
		return aSensor != null ? aSensor.position : Vector2.zero;
	}

	/// <summary>
	/// Path length of the first finger since it began; zero with no finger.
	/// </summary>
	public Vector2 Movement()
	{
		List<int> aFingerIds = getFingerIds();
		return aFingerIds.Count > 0 ? mSensors[aFingerIds[0]].movement : Vector2.zero;
	}

	public bool IsFlicked()
	{
		return FlickDirection() != Vector2.zero;
	}

	/// <summary>
	/// The offset of a flick that ends this frame; zero when there is none.
	/// </summary>
	public Vector2 FlickDirection()
	{
		foreach(int aFingerId in getFingerIds()) {
			if(isFlick(mSensors[aFingerId])) {
				return mSensors[aFingerId].moveDirection;
			}
		}
		return Vector2.zero;
	}

	/// <summary>
	/// The flick's offset along its longer axis only, so that its normalized value is up, down,
	/// left or right.
	/// </summary>
	public Vector2 Flick4Direction()
	{
		Vector2 aDirection = FlickDirection();
		if(Mathf.Abs(aDirection.x) >= Mathf.Abs(aDirection.y)) {
			return new Vector2(aDirection.x, 0.0f);
		}
		return new Vector2(0.0f, aDirection.y);
	}

	public int TouchCount()
	{
		return getFingerIds().Count;
	}
}
