/*
 * Tilts physics gravity to follow the device. The accelerometer reading is remapped and smoothed,
 * then compared with the first smoothed sample. The rotation between them is applied to a downward
 * gravity of 2 * 9.8. Physics.gravity is global, so every rigidbody in the scene feels this tilt.
 * The body is woken each frame so it reacts, and it is frozen once it hits an object named "Wall".
 */
using UnityEngine;

public class St020Gyro : MonoBehaviour {
	private bool     _m_bInit;
	private Vector3  _m_vAccel_L;     // ローパスフィルター後の加速度値.
	private Vector3  _m_vAccel_Start;  // 初期の重力の向きを保存
	private bool isMove = true;

	void Awake(){
		// The filter works per frame, so its response time depends on this frame rate.
		Application.targetFrameRate = 60;
	}

	// Update is called once per frame
	void Update () {
		Vector3 vAccel_tmp = new Vector3(-Input.acceleration.y, Input.acceleration.x, -Input.acceleration.z);

		//ローパスフィルター
		_m_vAccel_L = 0.9f * _m_vAccel_L + 0.1f * vAccel_tmp;

		//初期値を記録
		if (!_m_bInit)
		{
			// The first sample is only a tenth of the reading, but FromToRotation uses directions
			// alone, so the scale does not matter.
			_m_vAccel_Start = _m_vAccel_L;
			_m_bInit = true;
		}

		//動いている時はrigidbodyを起こす
		if (isMove) GetComponent<Rigidbody>().WakeUp();

		Quaternion rot = Quaternion.FromToRotation(_m_vAccel_Start, _m_vAccel_L);

		//重力の向きを調整
		Physics.gravity = rot * new Vector3(0, -9.8f * 2, 0);
	}

	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.name == "Wall"){
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
}
