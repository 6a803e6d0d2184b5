using UnityEngine;

/// <summary>
/// Growth analytics factory.
/// </summary>
class GrowthAnalyticsFactory
{
	/// <summary>
	/// Generates the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	internal static IGrowthAnalytics GenerateInstance ()
	{
		// Always returns the Android implementation, whatever platform runs.
		return new GrowthAnalyticsAndroid ();
	}
}
