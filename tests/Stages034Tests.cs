/*
 * Plays stages 34 to 50 through GameRun and checks the text it returns. PlayStage gives the whole
 * output of a run, Shown selects a part of that output by index, and AssertCleared checks the
 * clear for the given stage number. Every check is a substring search, so each one depends on the
 * exact printed form of positions, sprites, alpha and sound lines. Two tests also read
 * Physics.gravity, a static Unity value that the played stage leaves set.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// Stages St034–St050, each played in Sc03Main by its script under tests/scripts: cleared where the
/// values in its code allow, else the state its input reached.
public class Stages034Tests
{
	[Fact]
	public void St034TappedSegmentsLightButTheAnswerIsNotTheirs()
	{
		string aShown = GameRun.Shown(GameRun.PlayStage(34), -1);
		Assert.Contains("_digitalsOn[0]", aShown);
		Assert.Contains("_digitalsOn[2]", aShown);
		Assert.DoesNotContain("_digitalsOn[1]", aShown);
	}

	[Fact]
	public void St035TheLowerButtonStepsTheLetterDownAndTheHintOpens()
	{
		string aShown = GameRun.Shown(GameRun.PlayStage(35), -1);
		Assert.Contains("text=\"y\"", aShown);
		Assert.Contains("_hint", aShown);
		Assert.Contains("_cover", aShown);
	}

	[Fact]
	public void St036TheHandleTurnedByItsItemLowersTheRopeAndTheTilesClear()
	{
		string aOut = GameRun.PlayStage(36);
		// The three lines must be adjacent and in this order, so the looping se19 stops right
		// after the two-second wait, with nothing logged in between.
		Assert.Contains("play se19 loop\n> wait 2s\n[sound] stop se19", aOut);
		Assert.Contains("_lightRope (2.00, 9.00)", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 36);
	}

	[Fact]
	public void St037ChicksInTheirClearAreasCountThemselvesInAndAllSixClear()
	{
		string aOut = GameRun.PlayStage(37);
		// Splitting on "\nin\n" yields one more piece than there are matches: six separate in
		// lines give seven pieces and a count of 6, and a seventh in line would fail the check.
		Assert.Equal(6, aOut.Split("\nin\n").Length - 1);
		GameRun.AssertCleared(aOut, 37);
	}

	[Fact]
	public void St038MarksSlidPastTheirMarginClear()
	{
		string aOut = GameRun.PlayStage(38);
		Assert.DoesNotContain("huta", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 38);
	}

	[Fact]
	public void St039CornersAndCentreLightEveryPanelAndClear()
	{
		string aOut = GameRun.PlayStage(39);
		Assert.DoesNotContain("hidden", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 39);
	}

	[Fact]
	public void St040TheMosquitoSmokedOutOfItsHolderClears()
	{
		string aOut = GameRun.PlayStage(40);
		// Only the output before the first "> down" is searched, so the clear must come after that
		// input. If no "> down" is printed, IndexOf gives -1 and Substring throws, which fails the
		// test.
		Assert.DoesNotContain("Clear", aOut.Substring(0, aOut.IndexOf("> down")));
		Assert.DoesNotContain("St040Mosquito", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 40);
	}

	[Fact]
	public void St041AHeldButtonShowsItsMarkAndTheOpenButtonClears()
	{
		string aOut = GameRun.PlayStage(41);
		// Dump 0 lists child0 and dump 1 does not, so the mark is tied to the earlier state only.
		Assert.Contains("child0", GameRun.Shown(aOut, 0));
		Assert.DoesNotContain("child0", GameRun.Shown(aOut, 1));
		GameRun.AssertCleared(aOut, 41);
	}

	[Fact]
	public void St042AFlowerSlidIntoTheGapBesideTheAnswerMonitorsClears()
	{
		string aOut = GameRun.PlayStage(42);
		Assert.Contains("_flowers1[1] (-1.80, 4.10) sprite=none", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 42);
	}

	[Fact]
	public void St043TheRestingBallHoldsTheHoleAndOnceItIsScoredAndGoneItClears()
	{
		string aOut = GameRun.PlayStage(43);
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		// This takes the text from the first "> drag". Element 1 of its lines is the line straight
		// after the drag command, and that line must be the se07 sound.
		Assert.StartsWith("[sound] play se07", aOut.Substring(aOut.IndexOf("> drag")).Split('\n')[1]);
		GameRun.AssertCleared(aOut, 43);
	}

	[Fact]
	public void St044FourGaugesAtTheirTargetsClear()
	{
		string aOut = GameRun.PlayStage(44);
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 44);
	}

	[Fact]
	public void St045TheItemShowsTheHintTiltTurnsGravityAndMuseClears()
	{
		string aOut = GameRun.PlayStage(45);
		// Searching only after the tap keeps an earlier se29 from satisfying the check.
		Assert.Contains("play se29", aOut.Substring(aOut.IndexOf("> tap _hintWall")));
		Assert.Contains("_hintBar", GameRun.Shown(aOut, -1));
		// Physics.gravity is static, so this reads what the stage left behind after the run; x
		// must lie between 1 and 98 inclusive.
		Assert.InRange(Physics.gravity.x, 1f, 98f);
		GameRun.AssertCleared(aOut, 45);
	}

	[Fact]
	public void St046FourGaugesAtTheirTargetsClear()
	{
		string aOut = GameRun.PlayStage(46);
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 46);
	}

	[Fact]
	public void St047ATileFlipsItsRowAndColumnAndResetClearsThem()
	{
		string aOut = GameRun.PlayStage(47);
		// Exactly 60 characters from the first "> show" are searched, so the "5" text must sit
		// close to that command. If fewer than 60 characters remain, Substring throws.
		Assert.Contains("text=\"5\"", aOut.Substring(aOut.IndexOf("> show"), 60));
		Assert.Contains("text=\"0\"", GameRun.Shown(aOut, -1));
	}

	[Fact]
	public void St048ABlockTurnedRoundToItsAnswerClears()
	{
		string aOut = GameRun.PlayStage(48);
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 48);
	}

	[Fact]
	public void St049ButtonsInOrderClearAndTheAttitudeTurnsGravity()
	{
		string aOut = GameRun.PlayStage(49);
		// Any non-zero x passes, in either direction.
		Assert.NotEqual(0f, Physics.gravity.x);
		GameRun.AssertCleared(aOut, 49);
	}

	[Fact]
	public void St050TheHintFadesInAndTwelveButtonsInOrderClear()
	{
		string aOut = GameRun.PlayStage(50);
		// The whole output is searched rather than one dump, so any printed line with this
		// position and full alpha passes.
		Assert.Contains("St050Hint (0.60, 4.10) sprite=St050Hint alpha=1.00", aOut);
		GameRun.AssertCleared(aOut, 50);
	}
}
