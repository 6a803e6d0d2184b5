// Stand-in for the Adfurikun ad SDK's banner and interstitial side (AdfurikunUtility), called by
// AdfurikunPlugin. No ad is shown: each call prints one line, and an interstitial closes at once.
using System;
using UnityEngine;

public class AdfurikunUtility
{
	public static readonly AdfurikunUtility instance = new AdfurikunUtility();

	public void showBannerAd(int iPosition)
	{
		Console.WriteLine("[ad] banner shown at position " + iPosition);
	}

	public void hideBannerAd(int iPosition)
	{
		Console.WriteLine("[ad] banner hidden at position " + iPosition);
	}

	/// <summary>
	/// Shows nothing and reports the close at once through AdfurikunIntersAdClose(screenType) on
	/// iCallbackObject.
	/// </summary>
	public void showIntersAd(GameObject iCallbackObject, int iScreenType)
	{
		Console.WriteLine("[ad] interstitial shown and closed, screen type " + iScreenType);
		iCallbackObject.SendMessage("AdfurikunIntersAdClose", iScreenType);
	}

	public void addCustomSizeAd(string iAppId, float iX, float iY, float iWidth, float iHeight)
	{
		Console.WriteLine("[ad] custom size ad added for " + iAppId + " at " + iX + "," + iY + " size " + iWidth + "x" + iHeight);
	}

	public void showCustomSizeAd(int iIndex)
	{
		Console.WriteLine("[ad] custom size ad " + iIndex + " shown");
	}

	public void hideCustomSizeAd(int iIndex)
	{
		Console.WriteLine("[ad] custom size ad " + iIndex + " hidden");
	}
}
