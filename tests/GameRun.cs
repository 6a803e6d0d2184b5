using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Runs the game through the player with a script, as `dotnet run --project stubs/Player` does,
/// and returns what it printed. Each run keeps its saves in its own folder unless one is given.
public static class GameRun
{
	public static string NewData()
	{
		string aDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(aDir);
		return aDir;
	}

	public static string Play(string iScript, params string[] iArgs)
	{
		if (Array.IndexOf(iArgs, "--data") < 0) iArgs = WithData(iArgs, NewData());
		TextWriter aOld = Console.Out;
		StringWriter aOut = new StringWriter();
		Console.SetOut(aOut);
		try { Player.Program.Run(iArgs, new StringReader(iScript)); }
		finally { Console.SetOut(aOld); }
		return aOut.ToString();
	}

	/// A save folder holding iSaved as its save file (SaveData.txt: section TAB key TAB value a line).
	public static string DataWith(string iSaved)
	{
		string aData = NewData();
		File.WriteAllText(Path.Combine(aData, "SaveData.txt"), iSaved);
		return aData;
	}

	/// Plays iScript on a save that holds iClearCount cleared stages, so the title's Game Start
	/// opens the stage after them.
	public static string PlayFrom(int iClearCount, string iScript, params string[] iArgs)
	{
		return Play(iScript, WithData(iArgs, DataWith("\tCLEAR_COUNT\t" + iClearCount + "\n")));
	}

	/// Plays tests/scripts/stNNN.txt, which goes from the title to Game Start: with NNN-1 stages
	/// cleared in the save, that opens stage NNN.
	public static string PlayStage(int iStage, params string[] iArgs)
	{
		return PlayFrom(iStage - 1, Script("st" + iStage.ToString("000") + ".txt"), iArgs);
	}

	static string[] WithData(string[] iArgs, string iData)
	{
		string[] aArgs = new string[iArgs.Length + 2];
		iArgs.CopyTo(aArgs, 0);
		aArgs[iArgs.Length] = "--data";
		aArgs[iArgs.Length + 1] = iData;
		return aArgs;
	}

	/// What the n-th `show` printed (from the end when n is negative).
	public static string Shown(string iOutput, int n)
	{
		string[] aParts = Array.FindAll(iOutput.Split("\n> "), x => x.StartsWith("show"));
		return aParts[n >= 0 ? n : aParts.Length + n];
	}

	/// The stage was cleared and Next Stage opened the one after it.
	public static void AssertCleared(string iOutput, int iStage)
	{
		Assert.Contains("Clear : Stage" + iStage.ToString("000"), iOutput);
		Assert.Contains("Start : Stage" + (iStage + 1).ToString("000"), iOutput);
	}

	/// A script kept under tests/scripts.
	public static string Script(string iName)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scripts", iName));
	}
}
