/// <summary>
/// Names four interstitial ad occasions: stage clear, hint, background and launch.
/// </summary>
public enum AdInterstitialType
{
	STAGE_CLEAR,
	HINT,
	BACKGROUND,
	LAUNCH
}
