using UnityEngine;

/// <summary>
/// The ball: when it drops into the hole (a trigger), the stage is told through bollHoleClear.
/// </summary>
public class St026Gyro : MonoBehaviour
{
	void OnTriggerEnter(Collider iColl)
	{
		FindObjectOfType<St026>().bollHoleClear();
	}
}
