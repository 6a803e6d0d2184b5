using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Downloads one platform's asset bundles: the asset list from the given URL, then each bundle it
/// names, saved under persistentDataPath/AssetBundles where MainCtrl.loadSprite opens them. Reports
/// to the callback a Dictionary: "stats" 3 start and 2 progress (both with "time", the seconds still
/// expected), 0 finished, 1 error.
/// </summary>
public class DLManager : SingletonMonoBehaviour<DLManager>
{
	public const string BUNDLE_FOLDER = "AssetBundles";

	private const int STATS_SUCCESS = 0;
	private const int STATS_ERROR = 1;
	private const int STATS_NOW_SUCCESS = 2;
	private const int STATS_START = 3;
	// The first guess, before any file has come in: seconds a file.
	private const float FIRST_SECONDS_PER_FILE = 1.0f;

	// The asset server that stands in the URL's place (scheme and host); empty keeps the URL.
	public string _serverUrl = "http://127.0.0.1:8765";

	private GameObject mCallbackObject;
	private string mCallbackMethod;

	[System.Serializable]
	private class AssetList
	{
		public string[] files;
	}

	public void setCallback(GameObject iObject, string iMethodName)
	{
		mCallbackObject = iObject;
		mCallbackMethod = iMethodName;
	}

	public void downLoad(string iUrl, string iPlatform)
	{
		StartCoroutine(downLoadAsync(toServer(iUrl), iPlatform));
	}

	private IEnumerator downLoadAsync(string iUrl, string iPlatform)
	{
		WWW aListWWW = new WWW(iUrl + "?platform=" + iPlatform);
		yield return aListWWW;
		if(!string.IsNullOrEmpty(aListWWW.error)) {
			Debug.Log("DLManager: " + aListWWW.error);
			callback(STATS_ERROR, 0);
			yield break;
		}
		string[] aFiles = JsonUtility.FromJson<AssetList>(aListWWW.text).files;

		string aFolder = Path.Combine(Application.persistentDataPath, BUNDLE_FOLDER, iPlatform);
		Directory.CreateDirectory(aFolder);
		// The bundles lie beside the list: <folder of the URL>/<platform>/<file>.
		string aBundleUrl = iUrl.Substring(0, iUrl.LastIndexOf('/') + 1) + iPlatform + "/";
		float aStartTime = Time.realtimeSinceStartup;
		callback(STATS_START, Mathf.CeilToInt(aFiles.Length * FIRST_SECONDS_PER_FILE));

		for(int i = 0; i < aFiles.Length; i++) {
			WWW aWWW = new WWW(aBundleUrl + aFiles[i]);
			yield return aWWW;
			if(!string.IsNullOrEmpty(aWWW.error)) {
				Debug.Log("DLManager: " + aFiles[i] + " " + aWWW.error);
				callback(STATS_ERROR, 0);
				yield break;
			}
			File.WriteAllBytes(Path.Combine(aFolder, aFiles[i]), aWWW.bytes);

			// The seconds still expected: the time a file took so far, times the files left.
			float aSpent = Time.realtimeSinceStartup - aStartTime;
			callback(STATS_NOW_SUCCESS, Mathf.CeilToInt(aSpent / (i + 1) * (aFiles.Length - i - 1)));
		}
		callback(STATS_SUCCESS, 0);
	}

	private string toServer(string iUrl)
	{
		if(string.IsNullOrEmpty(_serverUrl)) {
			return iUrl;
		}
		int aPathStart = iUrl.IndexOf('/', iUrl.IndexOf("//") + 2);
		return _serverUrl.TrimEnd('/') + iUrl.Substring(aPathStart);
	}

	private void callback(int iStats, int iTime)
	{
		Dictionary<string, int> aData = new Dictionary<string, int>();
		aData["stats"] = iStats;
		aData["time"] = iTime;
		mCallbackObject.SendMessage(mCallbackMethod, aData);
	}
}
