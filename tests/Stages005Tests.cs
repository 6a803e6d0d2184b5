/*
 * Each test plays one stage through GameRun.PlayStage and checks the text the run printed. It
 * looks for markers such as "Clear : StageNNN", "play seNN" lines and echoed commands, which
 * Program prints as "> " followed by the script line. Order checks compare IndexOf positions,
 * where a missing text gives -1. Some tests read engine statics such as Physics.gravity after the
 * run, so they see the state the run left behind. Pieces picked with GameRun.Shown at indexes such
 * as 0, 1 and -1 are compared or searched.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// Stages St003–St019, each played in Sc03Main by its script under tests/scripts: cleared where the
/// values in its code allow, else the state its input reached.
public class Stages005Tests
{
	[Fact]
	public void St003TheCoverSlidLeftPastItsLineOpensTheHole()
	{
		string aOut = GameRun.PlayStage(3);
		// A missing clear gives -1 and fails. The drag marker is the script's drag command as
		// Program echoes it.
		Assert.True(aOut.IndexOf("Clear : Stage003") > aOut.IndexOf("> drag _slideCover"));
		GameRun.AssertCleared(aOut, 3);
	}

	[Fact]
	public void St005TiltToTheRightTurnsGravityRightAndTheHoleClears()
	{
		string aOut = GameRun.PlayStage(5);
		// This reads the gravity the run left in the Physics static. x above 6 and y below -6
		// means it points right and down.
		Assert.True(Physics.gravity.x > 6f && Physics.gravity.y < -6f);
		Assert.Contains("Clear : Stage005", aOut);
	}

	[Fact]
	public void St006LeversTurnedToTheirTargetsClear()
	{
		string aOut = GameRun.PlayStage(6);
		Assert.Contains("play se03", aOut);
		Assert.Contains("Clear : Stage006", aOut);
	}

	[Fact]
	public void St007TiltToTheLeftTurnsGravityUpAndTheHoleClears()
	{
		string aOut = GameRun.PlayStage(7);
		// y above 60 means gravity ended pointing up, as read from the static after the run.
		Assert.True(Physics.gravity.y > 60f);
		Assert.Contains("Clear : Stage007", aOut);
	}

	[Fact]
	public void St008TheKeyFromBehindTheBinOpensTheLockAndItsCover()
	{
		string aOut = GameRun.PlayStage(8);
		Assert.Contains("_huta", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 8);
	}

	[Fact]
	public void St009FourGaugesSetTo6035Clear()
	{
		GameRun.AssertCleared(GameRun.PlayStage(9), 9);
	}

	[Fact]
	public void St010ButtonsInOrderClear()
	{
		Assert.Contains("Clear : Stage010", GameRun.PlayStage(10));
	}

	[Fact]
	public void St011TheCutIronBallBreaksTheStagesGlassAndClears()
	{
		string aOut = GameRun.PlayStage(11);
		// The clear must be printed after se17 is played.
		Assert.True(aOut.IndexOf("Clear : Stage011") > aOut.IndexOf("play se17"));
		GameRun.AssertCleared(aOut, 11);
	}

	[Fact]
	public void St012AFlickSendsTheBallToTheWallAndTheHoleClears()
	{
		string aOut = GameRun.PlayStage(12);
		// \S+ accepts any x, but y must print as 2.30 and the scale must begin with 0.98.
		Assert.Matches(@"St012Ball \(\S+, 2\.30\) scale=\(0\.98", aOut);
		Assert.Contains("Clear : Stage012", aOut);
	}

	[Fact]
	public void St013CirclesSetInTurnClearAndThePanelStopsAtItsLimit()
	{
		string aOut = GameRun.PlayStage(13);
		// \S+ accepts any x, while y must print as 1.00.
		Assert.Matches(@"St013SlidePanel \(\S+, 1\.00\)", aOut);
		Assert.Contains("Clear : Stage013", aOut);
	}

	[Fact]
	public void St014FourGaugesSetTo6035Clear()
	{
		GameRun.AssertCleared(GameRun.PlayStage(14), 14);
	}

	[Fact]
	public void St015LeversSwingUpToTwoAndClear()
	{
		Assert.Contains("Clear : Stage015", GameRun.PlayStage(15));
	}

	[Fact]
	public void St016FourGaugesSetTo6035Clear()
	{
		GameRun.AssertCleared(GameRun.PlayStage(16), 16);
	}

	[Fact]
	public void St017ALongPressTheLeverOnTheGearAndATurnClear()
	{
		string aOut = GameRun.PlayStage(17);
		Assert.Contains("play se21", aOut);
		Assert.Contains("_wire (-1.80, 4.68)", aOut);
		Assert.Contains("Clear : Stage017", aOut);
	}

	[Fact]
	public void St018TheBallsHaltWhileTheStopButtonIsHeld()
	{
		string aOut = GameRun.PlayStage(18);
		// Equal pieces 0 and 1 mean the balls did not move between those shows. Pieces 1 and 2
		// differing means they moved again.
		Assert.Equal(GameRun.Shown(aOut, 0), GameRun.Shown(aOut, 1));
		Assert.NotEqual(GameRun.Shown(aOut, 1), GameRun.Shown(aOut, 2));
		Assert.Contains("_cover", GameRun.Shown(aOut, -1));
	}

	[Fact]
	public void St019ABallFollowsTheFingerAndFallsBackToItsHeight()
	{
		string aOut = GameRun.PlayStage(19);
		// The ball ends one world unit to the right of where it was first shown (-0.40 to 0.60),
		// at the same height of 4.10.
		Assert.StartsWith("show St019Ball\nSt019Ball (-0.40, 4.10)", GameRun.Shown(aOut, 0));
		Assert.StartsWith("show St019Ball\nSt019Ball (0.60, 4.10)", GameRun.Shown(aOut, -1));
	}
}
