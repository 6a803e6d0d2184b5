using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Kept across scenes: the stage to start and the stage count, the debug and asset-bundle flags,
/// scene loads with a fade, the light fades, sprite loading, the launch ad and the review flag.
/// </summary>
public class MainCtrl : SingletonMonoBehaviour<MainCtrl>
{
	private const string KEY_DID_REVIEW = "IS_DID_REVIEW";
	// Frames of a fade when the caller gives none.
	private const float FADE_FRAMES = 30.0f;

	public int _startStageNo = 0;
	public int _stageCount;
	public bool _isDebugMode = false;
	public bool _useAssetBundle = false;

	// Full-screen curtain that the fades colour; hidden while no fade runs.
	public SpriteRenderer _fadeCurtain;

	private bool mWasAskedLaunchAd = false;
	// The downloaded asset bundles, opened on first use.
	private List<AssetBundle> mAssetBundles;

	public bool IsDidReview {
		get { return SingletonMonoBehaviour<SaveData>.GetInstance().get(DataKey.PUBLIC, KEY_DID_REVIEW, false); }
	}

	protected override void Initialize()
	{
		// One launch is counted each run.
		SaveData aSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		aSaveData.set(DataKey.PUBLIC, Consts.SaveKey.LAUNCH_COUNT, aSaveData.get(DataKey.PUBLIC, Consts.SaveKey.LAUNCH_COUNT, 0) + 1);
		aSaveData.save();

		// One stage a prefab under Resources/Stages.
		_stageCount = SingletonMonoBehaviour<StageList>.GetInstance()._stageNames.Count;

		_fadeCurtain.gameObject.SetActive(false);
	}

	public void loadScene(string iSceneName)
	{
		loadScene(iSceneName, false);
	}

	public void loadScene(string iSceneName, bool iFade)
	{
		loadScene(iSceneName, iFade, Color.black);
	}

	public void loadScene(string iSceneName, bool iFade, Color iColor)
	{
		if(iFade) {
			StartCoroutine(loadSceneWithFade(iSceneName, iColor));
		} else {
			Application.LoadLevel(iSceneName);
		}
	}

	private IEnumerator loadSceneWithFade(string iSceneName, Color iColor)
	{
		yield return StartCoroutine(fadeOutLight(FADE_FRAMES, iColor));
		Application.LoadLevel(iSceneName);
		yield return 0;
		yield return StartCoroutine(fadeInLight(FADE_FRAMES, iColor));
	}

	public IEnumerator fadeOutLight()
	{
		return fadeOutLight(FADE_FRAMES, Color.black);
	}

	public IEnumerator fadeOutLight(float iFrames, Color iColor)
	{
		return fade(iFrames, iColor, 0.0f, 1.0f);
	}

	public IEnumerator fadeInLight()
	{
		return fadeInLight(FADE_FRAMES, Color.black);
	}

	public IEnumerator fadeInLight(float iFrames, Color iColor)
	{
		return fade(iFrames, iColor, 1.0f, 0.0f);
	}

	private IEnumerator fade(float iFrames, Color iColor, float iFromAlpha, float iToAlpha)
	{
		_fadeCurtain.gameObject.SetActive(true);
		Color aColor = iColor;
		for(float aFrame = 0.0f; aFrame < iFrames; aFrame += 1.0f) {
			aColor.a = Mathf.Lerp(iFromAlpha, iToAlpha, aFrame / iFrames);
			_fadeCurtain.color = aColor;
			yield return 0;
		}
		aColor.a = iToAlpha;
		_fadeCurtain.color = aColor;
		// The curtain stays up after a fade-out, until the fade-in takes it away.
		_fadeCurtain.gameObject.SetActive(iToAlpha > 0.0f);
	}

	public IEnumerator loadSprite(string iPath, SpriteRenderer iTarget)
	{
		// A missing sprite leaves null, which callers such as ClearCtrl test for.
		if(!_useAssetBundle) {
			iTarget.sprite = Resources.Load<Sprite>(iPath);
			yield break;
		}
		if(mAssetBundles == null) {
			mAssetBundles = new List<AssetBundle>();
			string aFolder = Path.Combine(Application.persistentDataPath, DLManager.BUNDLE_FOLDER);
			if(Directory.Exists(aFolder)) {
				foreach(string aFile in Directory.GetFiles(aFolder, "*", SearchOption.AllDirectories)) {
					mAssetBundles.Add(AssetBundle.LoadFromFile(aFile));
				}
			}
		}
		iTarget.sprite = null;
		foreach(AssetBundle aBundle in mAssetBundles) {
			Sprite aSprite = aBundle.LoadAsset<Sprite>(iPath);
			if(aSprite != null) {
				iTarget.sprite = aSprite;
				yield break;
			}
		}
	}

	/// <summary>
	/// True once a run, from the second launch on: the first launch shows no launch ad.
	/// </summary>
	public bool isAvailableLaunchAd()
	{
		if(mWasAskedLaunchAd) {
			return false;
		}
		mWasAskedLaunchAd = true;
		return SingletonMonoBehaviour<SaveData>.GetInstance().get(DataKey.PUBLIC, Consts.SaveKey.LAUNCH_COUNT, 0) > 1;
	}

	public void setIsDidReview(bool iFlg)
	{
		SaveData aSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		aSaveData.set(DataKey.PUBLIC, KEY_DID_REVIEW, iFlg);
		aSaveData.save();
	}
}
