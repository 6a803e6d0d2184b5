/*
 * Rolls this rigidbody by tilting the scene's global gravity to follow a smoothed accelerometer
 * reading. The first time the object passes local x 1, it plays the slide sound. Touching the
 * object named RightWall stops it being woken and turns off its gravity.
 */
using UnityEngine;

public class St005GyroObject : MonoBehaviour
{

	bool isSlideSE;
	void Update () {
		MyGravity();

		if (!this.isSlideSE) {
			if (this.transform.localPosition.x > 1.0f) {
				this.isSlideSE = true;
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( 4 );
			}
		}
	}

	Vector3 _m_vAccel_L = new Vector3();
	Vector3 _m_vAccel_Start = new Vector3();
	float gravityValue = 1f;
	
	bool isMove = true;
	bool _m_bInit = false;

	
	void MyGravity()
	{
		// Device axes are remapped before smoothing: x comes from -y, y from x and z from -z.
		Vector3 vAccel_Move = new Vector3(-Input.acceleration.y, Input.acceleration.x, -Input.acceleration.z);
		// Low-pass filter: for a steady input v starting from zero, after 10 frames the value is
		// v·(1 − 0.9^10), about 0.65·v.
		_m_vAccel_L = 0.9f * _m_vAccel_L + 0.1f * vAccel_Move;
		
		
		if(!_m_bInit)
		{
			// A fixed reference direction; gravity is rotated by the turn from it to the smoothed
			// reading.
			_m_vAccel_Start = new Vector3(0.01f, 0.01f, 0.0f);
			_m_bInit = true;
		}
		
		if (isMove) {
			// Waking each frame keeps the body from sleeping while only gravity, not contact,
			// changes.
			GetComponent<Rigidbody>().WakeUp();
		}
		
		
		Quaternion qCalibration = Quaternion.FromToRotation(_m_vAccel_Start, _m_vAccel_L);
		// Physics.gravity is global, so this sets gravity for every rigidbody in the scene, not
		// just this one.
		Physics.gravity = qCalibration * (-9.8f * gravityValue*Vector3.up);
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.name == "RightWall") {
			this.isMove = false;
			GetComponent<Rigidbody>().useGravity = false;
		}

	}
}
