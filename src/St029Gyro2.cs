/*
 * The object follows the phone's roll from the gyroscope, which drives a two-step gesture: rolling
 * into 55–100 degrees shows the handle with a sound, then rolling into 250–290 hides it and calls
 * _St029Switch.handleOn.
 */
using UnityEngine;

public class St029Gyro2 : MonoBehaviour
{
	
	private bool coverOn = false;
	public St029Switch _St029Switch;

	private bool handleOn=false;
	public GameObject handle;

	// Use this for initialization
	void Start ()
	{
		handle.SetActive (false);
		Input.gyro.enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
			Quaternion q = Input.gyro.attitude; // returns Quaternion
			Quaternion qi = Quaternion.Euler (90, 0,0) * new Quaternion (-q.x, -q.y, q.z, q.w); // remap for smartphone
			transform.localRotation = qi;
		// Keeping only the z and w parts leaves just the roll about z.
		transform.localRotation= new Quaternion(0,0,qi.z, qi.w);

		if(handleOn==false)
		{
			if(transform.localEulerAngles.z>55)
			{
				if(transform.localEulerAngles.z<100)
				{
					handleOn=true;
					handle.SetActive(true);
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SE_Station.啓動5);
				}
			}
		}

		if(handleOn==true)
		{
			if(coverOn==false)
			{ 
			// Euler angles run from 0 to 360, so this window is a roll of -110 to -70 degrees;
			// coverOn makes it fire once.
			if(transform.localEulerAngles.z>250)
			{
				if(transform.localEulerAngles.z<290)
				{
					handle.SetActive(false);
					coverOn=true;
					_St029Switch.handleOn();
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SE_Station.啓動5);
				}
			}
			}
		}
	}
}
