// Stand-in for the Adfurikun ad SDK's movie reward (AdfurikunMovieRewardUtility), called by the
// game's AdvertisementManager. A movie is always prepared and is reported as watched to the end.
using System;

public class AdfurikunMovieRewardUtility
{
	public enum ADF_MovieStatus
	{
		PLAYING,
		FINISH,
		ERROR_INITIALIZE,
		ERROR_TIMEOUT,
		REWARD,
		ERROR
	}

	public static readonly AdfurikunMovieRewardUtility instance = new AdfurikunMovieRewardUtility();

	public bool isPreparedMovieReward()
	{
		Console.WriteLine("[ad] movie reward prepared");
		return true;
	}

	/// <summary>
	/// Reports PLAYING, REWARD and FINISH to iCallback, as a movie watched to the end would.
	/// </summary>
	public void playMovieReward(Action<ADF_MovieStatus> iCallback)
	{
		Console.WriteLine("[ad] movie reward played to the end");
		iCallback(ADF_MovieStatus.PLAYING);
		iCallback(ADF_MovieStatus.REWARD);
		iCallback(ADF_MovieStatus.FINISH);
	}
}
