/*
 * Drives a download gauge by tweening the horizontal scale of the bar's "barContent" child, from
 * SendMessage calls StartDownloading, SetTime and FinishDownloading. Once started, each frame
 * eases the scale toward 0.99 over leftTime seconds. Below 0.05 it first nudges the scale past
 * that over 2 seconds. FinishDownloading tweens the scale to 1.
 */
using UnityEngine;

public class Progress : MonoBehaviour
{
		public GameObject bar;
		Transform barContent;
	
		float gaugeMax = 1f;
		float gaugeNow;
		/// <summary>
		/// Seconds from SetTime, used as the tween duration.
		/// </summary>
		float leftTime;
	
		bool isStarted;
		float percentage;

		// Use this for initialization
		void Start ()
		{
				barContent = bar.transform.FindChild ("barContent");
				barContent.localScale = new Vector3 (0, barContent.localScale.y, barContent.localScale.z);
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (isStarted) {
						StartProgress ();
				}

				GetPercentage ();
		}

		void GetPercentage ()
		{
				// A scale of 0.5 gives 50.
				percentage = barContent.localScale.x * 100;
		}

		void StartProgress ()
		{ 		
				float gaugeNG = 0.05f;
				float gaugeStop = 0.99f;
				float stopTime = 2f;

				// The gauge holds at 0.99, so only FinishDownloading takes it to full.
				if (barContent.localScale.x >= gaugeStop) {
						return;
				} else if (barContent.localScale.x < gaugeNG) {
						// Below 0.05 it targets 0.06 over 2 seconds rather than leftTime.
						iTween.ScaleUpdate (barContent.gameObject, iTween.Hash ("x", gaugeNG + 0.01f, "time", stopTime, "easetype", iTween.EaseType.easeInQuad));
				} else {
						iTween.ScaleUpdate (barContent.gameObject, iTween.Hash ("x", gaugeStop, "time", leftTime, "easetype", iTween.EaseType.easeInQuad));
				}
		}

		void FinishDownloading ()
		{
				iTween.ScaleTo (barContent.gameObject, iTween.Hash ("x", gaugeMax, "time", leftTime, "easetype", iTween.EaseType.easeInQuad));
		}

		void StartDownloading ()
		{
				// isStarted stays true, so every later frame keeps easing the bar.
				isStarted = true;

				barContent.localScale = new Vector3 (0, barContent.localScale.y, barContent.localScale.z);
		}

		void SetTime (float value)
		{
				leftTime = value;
		}

}
