using UnityEngine;

/// <summary>
/// Tracks views and events; with no analytics service here, it prints what it tracks.
/// </summary>
public static class AnalyticsWrapper
{
	public static void analyticsTrackView(string iView)
	{
		Debug.Log("[analytics] view " + iView);
	}

	public static void analyticsTrackEvent(string iCategory, string iAction, string iLabel)
	{
		Debug.Log("[analytics] event " + iCategory + " / " + iAction + " / " + iLabel);
	}
}
