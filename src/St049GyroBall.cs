/*
 * Sets the scene's gravity from the device's gyroscope attitude, so gravity in the XY plane
 * follows how the device is tilted.
 */
using UnityEngine;

public class St049GyroBall : MonoBehaviour {

    void Start() {
        // Input.gyro must be enabled before attitude gives readings.
        Input.gyro.enabled = true;
    }

    void Update() {
        Quaternion _attitude = Input.gyro.attitude;
        // Attitude x and y are negated to switch handedness, and the result is rotated 90 degrees
        // about x.
        Quaternion _quaternion = Quaternion.Euler(90, 0, 0) * new Quaternion(-_attitude.x, -_attitude.y, _attitude.z, _attitude.w);
        // 9.81 is split between x and y by the z angle and scaled by the cosine of the x angle: z
        // 0 and x 0 give (0,-9.81,0), z 90 gives (-9.81,0,0), and the z component is always 0.
        var _accelX = -9.81f * (Mathf.Sin(_quaternion.eulerAngles.z * Mathf.Deg2Rad) * Mathf.Cos(_quaternion.eulerAngles.x * Mathf.Deg2Rad));
        var _accelY = -9.81f * (Mathf.Cos(_quaternion.eulerAngles.z * Mathf.Deg2Rad) * Mathf.Cos(_quaternion.eulerAngles.x * Mathf.Deg2Rad));
        var _gravity = new Vector3(_accelX, _accelY, 0);
        Physics.gravity = _gravity;
    } 
}
