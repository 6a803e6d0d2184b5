/*
 * Turns this object about its z axis to follow the device's tilt. Each frame the axes of the
 * acceleration reading are remapped and then smoothed, and the first smoothed value becomes the
 * reference. The rotation from that reference to the current value sets the local rotation.
 * Tilting into the 55 to 100 degree window shows the handle once. A later tilt into the 250 to 290
 * degree window hides it and calls the switch's handleOn.
 */
using UnityEngine;

public class St029Gyro : MonoBehaviour
{

	private bool _m_bInit = false;
	private Vector3 _m_vAccel_L = new Vector3();
	private Vector3 _m_vAccel_Start = new Vector3();
	private bool isMove = true;
	private bool coverOn;
	public St029Switch _St029Switch;
	private bool handleOn;
	public GameObject handle;
	void Awake(){
		// This sets the frame rate for the whole application, not only for this object.
		Application.targetFrameRate = 60;
	}
	void Start(){
		handle.SetActive (false);
	}
	void Update ()
	{
		Vector3 accel = new Vector3(
			-Input.acceleration.y,
			Input.acceleration.x,
			-Input.acceleration.z
			);

		// ローパスフィルタ
		_m_vAccel_L = 0.9f * _m_vAccel_L + 0.1f * accel;

		// 初期入力値
		if (_m_bInit == false) {
			_m_vAccel_Start = _m_vAccel_L;
			_m_bInit = true;
		}
		if (isMove) {
			// This keeps the Rigidbody awake while the object's rotation is being set directly.
			GetComponent<Rigidbody> ().WakeUp ();
		}
		Quaternion rot = Quaternion.FromToRotation ( _m_vAccel_Start, _m_vAccel_L );
		
		transform.localRotation = rot;
		// Only the z and w parts are kept, so only the rotation about z remains.
		transform.localRotation = new Quaternion (0, 0.0f, rot.z,rot.w);
		if (!handleOn) {
			if (transform.localEulerAngles.z>55f) {
				if (transform.localEulerAngles.z < 100f) {
					handleOn = true;
					handle.SetActive (true);
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE (28);
				}
			} 
		} 
		if (handleOn && !coverOn) {
			// localEulerAngles.z lies in the range 0 to 360, so this window is the tilt of 70 to
			// 110 degrees the other way.
			if (transform.localEulerAngles.z>250f) {
				if (transform.localEulerAngles.z < 290f) {
					handle.SetActive (false);
					coverOn = true;
					_St029Switch.handleOn ();
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE (28);
				}
			} 
		}
	}
}
