/*
 * Plays stages 51 to 67 through GameRun and checks its text output with substring assertions. Line
 * picks out the single printed entry for one named object, so a check can look at the end of that
 * object's line alone. Several tests limit the search to output before or after a given command,
 * which ties an event to the input that caused it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// Stages St051–St067, each played in Sc03Main by its script under tests/scripts: cleared where the
/// values in its code allow, else the state its input reached.
public class Stages051Tests
{
	/// The line that `show` printed for the object named iName.
	static string Line(string iShown, string iName)
	{
		// Entries are trimmed before matching, and the " (" after the name stops "_lever" from
		// matching a longer name such as "_lever2". First throws when nothing matches, which fails
		// the test, and it returns the earliest entry when several match.
		return iShown.Split('\n').Select(x => x.Trim()).First(x => x.StartsWith(iName + " ("));
	}


	[Fact]
	public void St051FourGaugesAtTheirTargetsClear()
	{
		string aOut = GameRun.PlayStage(51);
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 51);
	}

	[Fact]
	public void St052TheSwitchSetsTheFirstRoundsSpritesAndStartsTheFlash()
	{
		string aOut = GameRun.PlayStage(52);
		Assert.Contains("sprite=_sprite1_2[0]", GameRun.Shown(aOut, 0));
		Assert.Contains("St052TV.answerCourse", aOut);
	}

	[Fact]
	public void St053ClearsByItsHole()
	{
		GameRun.AssertCleared(GameRun.PlayStage(53), 53);
	}

	[Fact]
	public void St054TheSecondPoseAfterTheFirstClears()
	{
		string aOut = GameRun.PlayStage(54);
		Assert.Contains("hints[1]", GameRun.Shown(aOut, 0));
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 54);
	}

	[Fact]
	public void St055TheSwitchShowsTheFirstPictureThenTheButtonsAnswer()
	{
		string aOut = GameRun.PlayStage(55);
		Assert.Contains("play se52", aOut);
		// The dump must begin with the show command line, followed at once by the _screens[0]
		// entry.
		Assert.StartsWith("show _screens[0]\n_screens[0]", GameRun.Shown(aOut, 0));
		// Only text after the first tap on touchButton[0] is searched, so St055TV.Update must be
		// logged after that input.
		Assert.Contains("St055TV.Update", aOut.Substring(aOut.IndexOf("> tap touchButton[0]")));
	}

	[Fact]
	public void St056WheelsReadingBsoClear()
	{
		string aOut = GameRun.PlayStage(56);
		// LastIndexOf keeps everything up to the final tap on _charCtrls in view, so no clear may
		// be printed before that last tap.
		Assert.DoesNotContain("Clear", aOut.Substring(0, aOut.LastIndexOf("> tap _charCtrls")));
		GameRun.AssertCleared(aOut, 56);
	}

	[Fact]
	public void St057LeversGiveItem008WhichBlowsUpTheStatueAndClears()
	{
		string aOut = GameRun.PlayStage(57);
		Assert.Contains("sprite=_statueSprite2", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 57);
	}

	[Fact]
	public void St058FourGaugesAtTheirTargetsClear()
	{
		GameRun.AssertCleared(GameRun.PlayStage(58), 58);
	}

	[Fact]
	public void St059TheHeldLeverLowersTheShutterAndSpringsBackAndADialSteps()
	{
		string aOut = GameRun.PlayStage(59);
		// Only the last coordinate in the parentheses is compared: -1.18 in dump 0 and 0.58 in
		// dump 2, with the _char entry reading q in dump 1 between them.
		Assert.EndsWith(", -1.18)", Line(GameRun.Shown(aOut, 0), "_lever"));
		Assert.EndsWith("text=\"q\"", Line(GameRun.Shown(aOut, 1), "_char"));
		Assert.EndsWith(", 0.58)", Line(GameRun.Shown(aOut, 2), "_lever"));
	}

	[Fact]
	public void St060TheBeltLoopsItsSoundUntilTheStageIsLeft()
	{
		string aOut = GameRun.PlayStage(60);
		Assert.Contains("play se41 loop", aOut);
		// The stop must be the line directly before the change to Sc02Title, so the loop runs
		// until the stage is left.
		Assert.Contains("stop se41\n[scene] Sc02Title", aOut);
	}

	[Fact]
	public void St061WheelsReadingCspClear()
	{
		string aOut = GameRun.PlayStage(61);
		Assert.DoesNotContain("Clear", aOut.Substring(0, aOut.LastIndexOf("> tap _charCtrls")));
		GameRun.AssertCleared(aOut, 61);
	}

	[Fact]
	public void St062FourGaugesAtTheirTargetsClear()
	{
		string aOut = GameRun.PlayStage(62);
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 62);
	}

	[Fact]
	public void St063FourGaugesAtTheirTargetsClear()
	{
		GameRun.AssertCleared(GameRun.PlayStage(63), 63);
	}

	[Fact]
	public void St064TheBrushWipesPaintAndBothPhasesClear()
	{
		string aOut = GameRun.PlayStage(64);
		// Dumps 0 and 1 are checked separately, one for an alpha of 0.99 and one for a text of 0,
		// while the se03 sound may appear anywhere in the output.
		Assert.Contains("alpha=0.99", GameRun.Shown(aOut, 0));
		Assert.Contains("text=\"0\"", GameRun.Shown(aOut, 1));
		Assert.Contains("play se03", aOut);
		GameRun.AssertCleared(aOut, 64);
	}

	[Fact]
	public void St065TheHintShowsAndFourGaugesAtTheirTargetsClear()
	{
		string aOut = GameRun.PlayStage(65);
		// The hint entry must match its exact position and sprite in the same dump that has no
		// _clearHole.
		Assert.Contains("hintPillar (0.80, -1.00) sprite=hints[0]", GameRun.Shown(aOut, 0));
		Assert.DoesNotContain("_clearHole", GameRun.Shown(aOut, 0));
		GameRun.AssertCleared(aOut, 65);
	}

	[Fact]
	public void St066FourRoundsAnsweredClear()
	{
		string aOut = GameRun.PlayStage(66);
		// Splitting yields one more piece than matches, so four plays of se06 give five pieces and
		// a count of 4.
		Assert.Equal(4, aOut.Split("play se06").Length - 1);
		GameRun.AssertCleared(aOut, 66);
	}

	[Fact]
	public void St067APictureButtonBackAtItsTargetClears()
	{
		string aOut = GameRun.PlayStage(67);
		// Within the same dump, _renderers[0] must end hidden and _renderers[1] must end at full
		// alpha.
		Assert.EndsWith("hidden", Line(GameRun.Shown(aOut, 0), "_renderers[0]"));
		Assert.EndsWith("alpha=1.00", Line(GameRun.Shown(aOut, 0), "_renderers[1]"));
		// Here the clear is matched as the Stage067 text in the output instead of through
		// AssertCleared.
		Assert.Contains("Clear : Stage067", aOut);
	}
}
