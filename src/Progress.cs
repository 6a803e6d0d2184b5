using UnityEngine;

/// <summary>
/// Scales child barContent along x from 0 to 1; percentage is scale times 100, so 0.42 gives 42.
/// </summary>
public class Progress : MonoBehaviour
{
		public GameObject bar;
		Transform t;
	
		float gaugeMax = 1f;
		float gaugeNow;
		float leftTime;
	
		bool flg;
		float percentage;

		// Use this for initialization
		void Start ()
		{
				t = bar.transform.FindChild ("barContent");
				t.localScale = new Vector3 (0, t.localScale.y, t.localScale.z);
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (flg) {
						StartProgress ();
				}

				GetPercentage ();
		}

		void GetPercentage ()
		{
				percentage = t.localScale.x * 100;
		}

		void StartProgress ()
		{ 		
				float gaugeNG = 0.05f;
				float gaugeStop = 0.99f;
				float stopTime = 2f;

				// Holds at 0.99 until FinishDownloading eases it to 1.
				if (t.localScale.x >= gaugeStop) {
						return;
				} else if (t.localScale.x < gaugeNG) {
						// Below 0.05, eases to 0.06 over two seconds; otherwise toward 0.99 over
						// leftTime.
						iTween.ScaleUpdate (t.gameObject, iTween.Hash ("x", gaugeNG + 0.01f, "time", stopTime, "easetype", iTween.EaseType.easeInQuad));
				} else {
						iTween.ScaleUpdate (t.gameObject, iTween.Hash ("x", gaugeStop, "time", leftTime, "easetype", iTween.EaseType.easeInQuad));
				}
		}

		void FinishDownloading ()
		{
				iTween.ScaleTo (t.gameObject, iTween.Hash ("x", gaugeMax, "time", leftTime, "easetype", iTween.EaseType.easeInQuad));
		}

		void StartDownloading ()
		{
				// flg stays true, so every later frame keeps easing the bar.
				flg = true;

				t.localScale = new Vector3 (0, t.localScale.y, t.localScale.z);
		}

		void SetTime (float value)
		{
				leftTime = value;
		}

}
