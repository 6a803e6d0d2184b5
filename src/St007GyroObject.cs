/*
 * Steers this rigidbody by setting the global gravity from a smoothed accelerometer reading,
 * scaled ten times stronger. The object destroys itself once its local y passes 5.77.
 */
using UnityEngine;

public class St007GyroObject : MonoBehaviour
{
	void Update () {
		Accelerometer();
		if (this.transform.localPosition.y > 5.77f) {
			Destroy(this.gameObject);
		}
	}
	
	Vector3 _m_vAccel_L = new Vector3();
	Vector3 _m_vAccel_Start = new Vector3();
	
	float gravityValue = 10f;
	bool _m_bInit = false;

	
	//下に傾けるようにジャイロの傾きを補正
	void Accelerometer()
	{
		// Same axis remap and 0.9/0.1 smoothing as St005GyroObject: a steady tilt reaches about
		// 65% of its value after 10 frames.
		Vector3 vAccel_Move = new Vector3(-Input.acceleration.y, Input.acceleration.x, -Input.acceleration.z);
		_m_vAccel_L = 0.9f * _m_vAccel_L + 0.1f * vAccel_Move;
		
		
		if(!_m_bInit)
		{
			_m_vAccel_Start = new Vector3(0.01f, 0.01f, 0.0f);
			_m_bInit = true;
		}
		
		
		
		GetComponent<Rigidbody>().WakeUp();
		
		Quaternion qCalibration = Quaternion.FromToRotation(_m_vAccel_Start, _m_vAccel_L);
		// With gravityValue 10, gravity has magnitude 98 and is applied to every rigidbody in the
		// scene.
		Physics.gravity = qCalibration * (-9.8f*gravityValue*Vector3.up);
	}
}
