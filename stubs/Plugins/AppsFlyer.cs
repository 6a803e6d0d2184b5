// Stand-in for the AppsFlyer analytics plugin: only the member the game calls. Nothing is sent;
// each event is printed as one line.
using System;

public class AppsFlyer
{
	public static void trackEvent(string eventName, string eventValue)
	{
		Console.WriteLine("[appsflyer] trackEvent " + eventName + " " + eventValue);
	}
}
