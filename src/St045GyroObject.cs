/*
 * Turns the scene's gravity with device tilt, and destroys this object once its local height
 * passes 8.2.
 */
using UnityEngine;

public class St045GyroObject : MonoBehaviour {
    private bool _m_bInit = false;
    private Vector3 _m_vAccel_L = new Vector3();
    private Vector3 _m_vAccel_Start = new Vector3();
    private Vector3 startPosition;
    private float gravityValue = 10.0f;

    void Update() {
        var accel = new Vector3(-Input.acceleration.y, Input.acceleration.x, -Input.acceleration.z);
        // Low-pass filter keeping 90% of the old value and adding 10% of the new reading, so a
        // jump from 0 to 1 reads 0.1 after one frame and 0.19 after two.
        _m_vAccel_L = 0.9f * _m_vAccel_L + 0.1f * accel;

        if(!_m_bInit) {
            // The reference direction is fixed, not sampled from the device.
            _m_vAccel_Start = new Vector3(0.01f, 0.01f, 0.0f);
            _m_bInit = true;
        }
        // Woken every frame so that a sleeping body still responds to changed gravity.
        GetComponent<Rigidbody>().WakeUp();

        var r = Quaternion.FromToRotation(_m_vAccel_Start, _m_vAccel_L);
        // Physics.gravity is scene-wide, so every rigidbody feels it; its length is 9.8 times
        // gravityValue, which is 98.
        Physics.gravity = r * (-9.8f * gravityValue * Vector3.up);

        if(transform.localPosition.y > 8.2f) {
            Object.Destroy(gameObject);
        }
    }
}
