using UnityEngine;
using System;

/// <summary>
/// The game's ads: banner and interstitials through AdfurikunPlugin, the movie reward through
/// AdfurikunMovieRewardUtility.
/// </summary>
public class AdvertisementManager : SingletonMonoBehaviour<AdvertisementManager>
{
	public void showFotterBanner()
	{
		SingletonMonoBehaviour<AdfurikunPlugin>.GetInstance().ShowAdBanner(AdfurikunPlugin.BANNER_BOTTOM);
	}

	public void showInterstitial(AdInterstitialType iType)
	{
		SingletonMonoBehaviour<AdfurikunPlugin>.GetInstance().ShowAdInterstitial((int)iType);
	}

	public bool isPreparedMovieReward()
	{
		return AdfurikunMovieRewardUtility.instance.isPreparedMovieReward();
	}

	/// <summary>
	/// iCallback hears each state of the movie, REWARD once it was watched to the end.
	/// </summary>
	public void showMovie(Action<AdfurikunMovieRewardUtility.ADF_MovieStatus> iCallback)
	{
		AdfurikunMovieRewardUtility.instance.playMovieReward(iCallback);
	}
}
