/*
 * Runs a two-stage asset download and shows its status through sprites, a Progress object and
 * callbacks. setValue picks the starting stage, keeps the screen awake, registers callbackDownLoad
 * with DLManager, and starts downloadStart, which waits one second before requesting that stage.
 * Status codes from DLManager reach the Progress object through SendMessage. A success calls
 * downloadEnd, which records stage 0 as done and starts stage 1. After stage 1 it restores the
 * sleep setting and sends FinishDownloading to _CallBackObj. An error sends ErrorDownloading
 * instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DownloadView : MonoBehaviour {

	private const string JSON_URL = "http://assets.example/assetdata/DownLoad.php";
	public const string FILE_PLATFORM_ANDROID = "Android";
	public const string FILE_PLATFORM_IOS = "iOS";
	public const string FILE_PLATFORM_ANDROID2 = "Android2";
	public const string FILE_PLATFORM_IOS2 = "iOS2";

	public GameObject _Progress;
	public GameObject _CallBackObj;
	public GameObject _Error;

	private	DLManager	mDLManager;
	/// <summary>
	/// Stage counter: 0, 1, then 2 when both are done. It also indexes _RateTextSprite, which
	/// therefore needs at least three sprites.
	/// </summary>
	private int m_DownloadCount;

	/// 各画像定義
	public GameObject _DownloadText;
	public Sprite[] _LoadingTxtSprite;
	public GameObject _LoadingRateText;
	public GameObject _TxtNumerator;
	public Sprite[] _RateTextSprite;

	public void setValue(int iDownloadCount)
	{
		m_DownloadCount = iDownloadCount;
		_TxtNumerator.GetComponent<SpriteRenderer> ().sprite = _RateTextSprite [m_DownloadCount];

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		_Error.SetActive (false);
		mDLManager = SingletonMonoBehaviour<DLManager> . GetInstance();
		// The callback is given as a method name string, so renaming callbackDownLoad would break
		// it.
		mDLManager.setCallback (this.gameObject, "callbackDownLoad");
		StartCoroutine ("downloadStart");
	}

	public void downloadEnd() {
		//最初のファイルダウンロード終了後、ダウンロード済みフラグをセーブ
		if( m_DownloadCount == 0 )
		{
			// The downloaded flag is saved after the first stage only, before the second stage
			// starts.
			SingletonMonoBehaviour<SaveData>.GetInstance().set( string.Empty, "WAS_DOWNLOAD", 1);
			SingletonMonoBehaviour<SaveData>.GetInstance().save();

			m_DownloadCount = 1;
			StartCoroutine ("downloadStart");
		}
		else if( m_DownloadCount == 1 ) 
		{
			m_DownloadCount = 2;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			_CallBackObj.SendMessage ("FinishDownloading");
		}

		// Runs after the stage changes, so after stage 1 finishes it shows _RateTextSprite[2].
		_TxtNumerator.GetComponent<SpriteRenderer> ().sprite = _RateTextSprite [m_DownloadCount];
	}

	private IEnumerator downloadStart() {
		// Counts other than 0 and 1 request nothing.
		yield return new WaitForSeconds(1.0f);

		if (m_DownloadCount == 0) {
			mDLManager.downLoad (JSON_URL, FILE_PLATFORM_ANDROID);
		} else if (m_DownloadCount == 1) {
			mDLManager.downLoad (JSON_URL, FILE_PLATFORM_ANDROID2);
		}
	}
	
	private void callbackDownLoad(Dictionary<string, int> data){
		// Status codes: 0 success, 2 progress with time, 3 start with time, 1 error; other values
		// are ignored. A missing "stats" key throws KeyNotFoundException.
		if(data["stats"] == 0){
			Debug.Log("STATS.SUCCESS");
			_DownloadText.GetComponent<SpriteRenderer> ().sprite = _LoadingTxtSprite[1];
			_Progress.SendMessage("FinishDownloading");
			downloadEnd();
		}else if(data["stats"] == 2){
			Debug.Log("STATS.NOW_SUCCESS =="+data["time"]);
			_DownloadText.GetComponent<SpriteRenderer> ().sprite = _LoadingTxtSprite[0];
			_Progress.SendMessage("SetTime",data["time"]);
		}else if(data["stats"] == 3){
			Debug.Log("STATS.START  =="+data["time"]);
			_DownloadText.GetComponent<SpriteRenderer> ().sprite = _LoadingTxtSprite[0];
			_Progress.SendMessage("StartDownloading");
			_Progress.SendMessage("SetTime",data["time"]);
		}else if(data["stats"] == 1){
			Debug.Log("STATS.ERROR");
			_DownloadText.GetComponent<SpriteRenderer> ().sprite = _LoadingTxtSprite[2];
			// On error the rate text is hidden and the error object shown; nothing here retries.
			_LoadingRateText.SetActive(false);
			_Error.SetActive(true);
			_CallBackObj.SendMessage ("ErrorDownloading");
		}
	}
}
