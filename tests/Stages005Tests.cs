using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// Stages St003–St019, each played in Sc03Main by its script under tests/scripts: cleared where the
/// values in its code allow, else the state its input reached.
public class Stages005Tests
{
	/// Plays tests/scripts/stNNN.txt, which goes from the title to Game Start: with NNN-1 stages
	/// cleared in the save, that opens stage NNN.
	static string Play(int iStage)
	{
		// Stage n runs on n - 1 saved clears: St005 uses CLEAR_COUNT 4.
		return GameRun.PlayFrom(iStage - 1, GameRun.Script("st" + iStage.ToString("000") + ".txt"));
	}

	[Fact]
	public void St003TheCoverSlidLeftPastItsLineOpensTheHole()
	{
		string aOut = Play(3);
		// A missing clear gives -1, which fails the check. The clear has to come after the drag.
		Assert.True(aOut.IndexOf("Clear : Stage003") > aOut.IndexOf("> drag _slideCover"));
		GameRun.AssertCleared(aOut, 3);
	}

	[Fact]
	public void St005TiltToTheRightTurnsGravityRightAndTheHoleClears()
	{
		string aOut = Play(5);
		// Physics.gravity is global and read after the run, so it holds what the stage left. Both
		// parts past 6 mean a tilt to the right and down.
		Assert.True(Physics.gravity.x > 6f && Physics.gravity.y < -6f);
		Assert.Contains("Clear : Stage005", aOut);
	}

	[Fact]
	public void St006LeversTurnedToTheirTargetsClear()
	{
		string aOut = Play(6);
		Assert.Contains("play se03", aOut);
		Assert.Contains("Clear : Stage006", aOut);
	}

	[Fact]
	public void St007TiltToTheLeftTurnsGravityUpAndTheHoleClears()
	{
		string aOut = Play(7);
		// Read after the run, like St005's.
		Assert.True(Physics.gravity.y > 60f);
		Assert.Contains("Clear : Stage007", aOut);
	}

	[Fact]
	public void St008TheKeyFromBehindTheBinOpensTheLockAndItsCover()
	{
		string aOut = Play(8);
		Assert.Contains("_huta", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 8);
	}

	[Fact]
	public void St009FourGaugesSetTo6035Clear()
	{
		GameRun.AssertCleared(Play(9), 9);
	}

	[Fact]
	public void St010ButtonsInOrderClear()
	{
		Assert.Contains("Clear : Stage010", Play(10));
	}

	[Fact]
	public void St011TheCutIronBallBreaksTheStagesGlassAndClears()
	{
		string aOut = Play(11);
		// The glass sound, se17, has to come before the clear.
		Assert.True(aOut.IndexOf("Clear : Stage011") > aOut.IndexOf("play se17"));
		GameRun.AssertCleared(aOut, 11);
	}

	[Fact]
	public void St012AFlickSendsTheBallToTheWallAndTheHoleClears()
	{
		string aOut = Play(12);
		// The ball's y at 2.30 is where the flick leaves it. Any x is allowed.
		Assert.Matches(@"St012Ball \(\S+, 2\.30\) scale=\(0\.98", aOut);
		Assert.Contains("Clear : Stage012", aOut);
	}

	[Fact]
	public void St013CirclesSetInTurnClearAndThePanelStopsAtItsLimit()
	{
		string aOut = Play(13);
		Assert.Matches(@"St013SlidePanel \(\S+, 1\.00\)", aOut);
		Assert.Contains("Clear : Stage013", aOut);
	}

	[Fact]
	public void St014FourGaugesSetTo6035Clear()
	{
		GameRun.AssertCleared(Play(14), 14);
	}

	[Fact]
	public void St015LeversSwingUpToTwoAndClear()
	{
		Assert.Contains("Clear : Stage015", Play(15));
	}

	[Fact]
	public void St016FourGaugesSetTo6035Clear()
	{
		GameRun.AssertCleared(Play(16), 16);
	}

	[Fact]
	public void St017ALongPressTheLeverOnTheGearAndATurnClear()
	{
		string aOut = Play(17);
		Assert.Contains("play se21", aOut);
		Assert.Contains("_wire (-1.80, 4.68)", aOut);
		Assert.Contains("Clear : Stage017", aOut);
	}

	[Fact]
	public void St018TheBallsHaltWhileTheStopButtonIsHeld()
	{
		string aOut = Play(18);
		// Shows 0 and 1 are taken while the stop button is held and must match. Show 2, after it
		// is let go, must differ.
		Assert.Equal(GameRun.Shown(aOut, 0), GameRun.Shown(aOut, 1));
		Assert.NotEqual(GameRun.Shown(aOut, 1), GameRun.Shown(aOut, 2));
		Assert.Contains("_cover", GameRun.Shown(aOut, -1));
	}

	[Fact]
	public void St019ABallFollowsTheFingerAndFallsBackToItsHeight()
	{
		string aOut = Play(19);
		// The ball ends one unit to the right at the same height of 4.10.
		Assert.StartsWith("show St019Ball\nSt019Ball (-0.40, 4.10)", GameRun.Shown(aOut, 0));
		Assert.StartsWith("show St019Ball\nSt019Ball (0.60, 4.10)", GameRun.Shown(aOut, -1));
	}
}
