using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays the BGM and the sound effects by id through AudioSource components on this object; the
/// clips are Resources "Sounds/BGM/bgmNN" and "Sounds/SE/seNN". The BGM mute is saved.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	/// <summary>
	/// Sound effect ids, in the same numbering as the ids the stages write out.
	/// </summary>
	public struct SEID
	{
		public const int CLICK = 1;

		public const int CLEAR = 3;

		public const int ERROR = 7;

		public const int PUZZLE_ERROR = 7;

		public const int ITEMGET = 8;

		public const int HIBANAMODOSU = 47;

		public const int HUNSYA = 48;

		public const int LINKTILE = 49;

		public const int Open = 50;

		public const int PAGE = 51;

		public const int REMOCON = 52;

		public const int SENKO = 53;
	}

	public struct SE_Station
	{
		public const int 啓動5 = 54;
	}

	private const string BGM_PATH = "Sounds/BGM/bgm";
	private const string SE_PATH = "Sounds/SE/se";

	private AudioSource mBGMSource;
	private int mBGMId = -1;
	private Dictionary<int, AudioSource> mSESources = new Dictionary<int, AudioSource>();

	protected override void Initialize()
	{
		mBGMSource = gameObject.AddComponent<AudioSource>();
		mBGMSource.loop = true;
		mBGMSource.mute = checkIsMuteBGM();
	}

	public void PlayBGM(int iId)
	{
		// Asking again for the BGM that plays, as each stage change does, keeps it going.
		if(mBGMId == iId && mBGMSource.isPlaying) {
			return;
		}
		mBGMId = iId;
		mBGMSource.clip = Resources.Load<AudioClip>(BGM_PATH + iId.ToString("00"));
		mBGMSource.Play();
	}

	public void PlaySE(int iId)
	{
		PlaySE(iId, false);
	}

	public void PlaySE(int iId, bool iLoop)
	{
		AudioSource aSource;
		if(!mSESources.TryGetValue(iId, out aSource)) {
			aSource = gameObject.AddComponent<AudioSource>();
			aSource.clip = Resources.Load<AudioClip>(SE_PATH + iId.ToString("00"));
			mSESources.Add(iId, aSource);
		}
		aSource.loop = iLoop;
		aSource.volume = 1.0f;
		aSource.Play();
	}

	public void StopSE(int iId)
	{
		AudioSource aSource;
		if(mSESources.TryGetValue(iId, out aSource)) {
			aSource.Stop();
		}
	}

	/// <summary>
	/// Lowers the volume by iSpeed a frame, then stops the sound.
	/// </summary>
	public void FadeOutSE(int iId, float iSpeed)
	{
		AudioSource aSource;
		if(mSESources.TryGetValue(iId, out aSource)) {
			StartCoroutine(fadeOutSE(aSource, iSpeed));
		}
	}

	private IEnumerator fadeOutSE(AudioSource iSource, float iSpeed)
	{
		while(iSource.volume > 0.0f) {
			iSource.volume -= iSpeed;
			yield return 0;
		}
		iSource.Stop();
		iSource.volume = 1.0f;
	}

	public void setMuteBGM(bool iMute)
	{
		mBGMSource.mute = iMute;
		SaveData aSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		aSaveData.set(DataKey.PUBLIC, Consts.SaveKey.BGM_MUTE, iMute);
		aSaveData.save();
	}

	public bool checkIsMuteBGM()
	{
		return SingletonMonoBehaviour<SaveData>.GetInstance().get(DataKey.PUBLIC, Consts.SaveKey.BGM_MUTE, false);
	}
}
