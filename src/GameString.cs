/*
 * Serializable localized string row keyed by its Cd; getString looks up the text for the active
 * language through the GameStrings singleton.
 */
using System;

[Serializable]
public class GameString : IPrimary<string>
{
	public string Cd;
	public string Japanese;
	public string ChineseTraditional;
	public string English;
	
	public GameString()
	{
		
	}
	
	public string getPrimaryKey()
	{
		return this.Cd;
	}
	
	public string getString()
	{
		return GameStrings.GetInstance().getString(this.Cd);
	}
}
