using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// Stages St080-St109, each played from the title on a save that starts the game at it. St094 and St106
/// can't be cleared with the values their code holds (see each script); their tests check the state
/// the input reached.
public class Stages080Tests
{
	static string Play(string iScript, int iClearCount, params string[] iArgs)
	{
		return GameRun.PlayFrom(iClearCount, GameRun.Script(iScript), iArgs);
	}

	/// What the first show of iTarget printed.
	static string Shown(string iOutput, string iTarget)
	{
		string aRest = iOutput.Substring(iOutput.IndexOf("> show " + iTarget) + 1);
		return aRest.Contains("\n> ") ? aRest.Substring(0, aRest.IndexOf("\n> ")) : aRest;
	}

	[Fact]
	public void St080ClearsOnceTheWheelsReadHlp()
	{
		string aOut = Play("st080.txt", 67);
		GameRun.AssertCleared(aOut, 68);
		// The hole tapped before the answer did nothing.
		Assert.True(aOut.IndexOf("Clear : Stage068") > aOut.LastIndexOf("> tap _charCtrls"));
	}

	[Theory]
	[InlineData("st089.txt", 68)]
	[InlineData("st093.txt", 69)]
	[InlineData("st098.txt", 72)]
	[InlineData("st107.txt", 74)]
	[InlineData("st108.txt", 75)]
	public void LeverStagesClearWithTheirGaugesAt6035(string iScript, int iClearCount)
	{
		GameRun.AssertCleared(Play(iScript, iClearCount), iClearCount + 1);
	}

	[Fact]
	public void St094BallDraggedUpFallsBackToItsStartHeight()
	{
		string[] aShows = Play("st094.txt", 70).Split("> show St094Ball\nSt094Ball (").Skip(1).ToArray();
		Vector2[] aAt = aShows.Select(x => x.Substring(0, x.IndexOf(')')).Split(", ")).Select(x => new Vector2(float.Parse(x[0], CultureInfo.InvariantCulture), float.Parse(x[1], CultureInfo.InvariantCulture))).ToArray();
		Assert.Equal(3, aAt.Length);
		Assert.Equal(aAt[0] + new Vector2(1f, 2f), aAt[1]);
		Assert.Equal(new Vector2(aAt[1].x, aAt[0].y), aAt[2]);
	}

	[Fact]
	public void St097FlicksSolveTheBoard()
	{
		string aOut = Play("st097.txt", 71);
		GameRun.AssertCleared(aOut, 72);
		// The first flick, into block 6, moved nothing.
		string aFirst = aOut.Substring(aOut.IndexOf("> flick 1 0"));
		Assert.DoesNotContain("tryChange", aFirst.Substring(0, aFirst.IndexOf("\n> flick")));
	}

	[Fact]
	public void St097ResetButtonReloadsTheStage()
	{
		string aOut = GameRun.PlayFrom(71, "wait 6s\ntap _title_touch_start\nwait 1s\ntap _gamestart\nwait 1s\ntap _resetButton\nwait 2s\n");
		Assert.Contains("Start : Stage072", aOut.Substring(aOut.IndexOf("> tap _resetButton")));
	}

	[Fact]
	public void St106ShowsItsHoleFromTheStartAndStaysUncleared()
	{
		string aOut = Play("st106.txt", 73);
		string aShown = Shown(aOut, "St106(Clone)");
		Assert.Contains("_clearHole", aShown);
		Assert.DoesNotContain("_cover", aShown);
		Assert.DoesNotContain("Clear : Stage074", aOut);
	}

	[Fact]
	public void St109ClearsAndItsNextStageLoadsTheEnding()
	{
		string aOut = Play("st109.txt", 76);
		Assert.Contains("Clear : Stage077", aOut);
		Assert.Contains("[scene] Sc05Ending", aOut.Substring(aOut.IndexOf("> tap _btnNextStage")));
	}
}
