/*
 * Creates ad clients for the Android platform: each call builds a new banner or interstitial
 * client that reports events to the given listener.
 */
namespace GoogleMobileAds
{
    using System.Diagnostics.CodeAnalysis;
    using GoogleMobileAds.Android;

    internal class GoogleMobileAdsClientFactory
    {
		internal static GoogleMobileAds.Common.IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(
		GoogleMobileAds.Common.IAdListener listener)
		{
			return new AndroidBannerClient(listener);
		}

		internal static GoogleMobileAds.Common.IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(
		GoogleMobileAds.Common.IAdListener listener)
		{
			return new AndroidInterstitialClient(listener);
		}
    }
}
