// Stand-in for the SocialConnector share plugin: only the member the game calls. Nothing is
// shared; each share is printed as one line.
using System;

public class SocialConnector
{
	public static void Share(string text, string url)
	{
		Console.WriteLine("[share] " + text + " " + url);
	}
}
