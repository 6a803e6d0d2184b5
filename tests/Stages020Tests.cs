/*
 * Each test plays one stage through Play, which also requires the stage's start marker in the
 * output. It then looks for markers in the printed text or in objects left in the scene. Angle
 * reads a live object's z angle through Engine.Find after the run, so it depends on the scene the
 * run left and on the stub's eulerAngles, which reports 0..360 rounded to three decimals.
 */
using UnityEngine;
using Xunit;

/// Stages St020–St033, each played by its script under tests/scripts after the title's Game Start,
/// which opens stage CLEAR_COUNT + 1 (saved before the run): cleared where the values in its code
/// allow, else the state its input reached.
public class Stages020Tests
{
	static string Play(int iStage, params string[] iArgs)
	{
		string aOut = GameRun.PlayStage(iStage, iArgs);
		// ToString("000") pads to three digits, so stage 20 looks for "Start : Stage020".
		Assert.Contains("Start : Stage" + iStage.ToString("000"), aOut);
		return aOut;
	}


	static float Angle(string iName)
	{
		// eulerAngles wraps into 0..360, so a quarter turn clockwise reads 270, not -90.
		return Engine.Find(iName).transform.eulerAngles.z;
	}

	[Fact]
	public void St020TwoLeversAtThreeAndTenClear()
	{
		GameRun.AssertCleared(Play(20), 20);
	}

	[Fact]
	public void St021RightwardSwipesOverThePanelPushTheCoverOpen()
	{
		string aOut = Play(21);
		Assert.Equal(GameRun.Shown(aOut, 0), GameRun.Shown(aOut, 1));
		GameRun.AssertCleared(aOut, 21);
	}

	[Fact]
	public void St022CirclesInOrderClearAndThePanelStartsTheRabbits()
	{
		string aOut = Play(22);
		Assert.Contains("sprite=_RabbitColor", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 22);
	}

	[Fact]
	public void St023TheHandleFromUnderTheWoodTurnsTheDialOpen()
	{
		string aOut = Play(23);
		Assert.Contains("_lamps[0]", GameRun.Shown(aOut, 0));
		Assert.DoesNotContain("_lamps[0]", GameRun.Shown(aOut, 1));
		GameRun.AssertCleared(aOut, 23);
	}

	[Fact]
	public void St024TheLightTogglesAndPinkOpens()
	{
		string aOut = Play(24);
		// This matches the echoed command followed, on the next line, by the start of the show
		// output.
		Assert.Contains("> show LigetButtonOff\nLigetButtonOff", aOut);
		GameRun.AssertCleared(aOut, 24);
	}

	[Fact]
	public void St025HelloLightsTheLampAndOpens()
	{
		string aOut = Play(25);
		Assert.Contains("_clearLamp", GameRun.Shown(aOut, -1));
		Assert.DoesNotContain("_cover", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 25);
	}

	[Fact]
	public void St026TheBallInTheHoleOpensTheClearHole()
	{
		GameRun.AssertCleared(Play(26), 26);
	}

	[Fact]
	public void St027TheButtonsOnTheirTargetsClear()
	{
		GameRun.AssertCleared(Play(27), 27);
	}

	[Fact]
	public void St028PlatesHeldInPairsWithTwoFingersLetTheButtonOpen()
	{
		string aOut = Play(28);
		Assert.Contains("_curtain", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 28);
	}

	[Fact]
	public void St029TiltsPutTheHandleOnTheStagesSwitchAndFivePressesClear()
	{
		string aOut = Play(29);
		// St029Gyro2 showed its handle and put it on the switch (se54 each) before the cover opened.
		Assert.Equal(3, aOut.Substring(0, aOut.IndexOf("play se29")).Split("play se54").Length);
		GameRun.AssertCleared(aOut, 29);
	}

	[Fact]
	public void St030FlicksInOrderWithTheTVOnClear()
	{
		GameRun.AssertCleared(Play(30), 30);
	}

	[Fact]
	public void St031RubbingTurnsTheRabbitsFaceAndTheKeyOpensTheLock()
	{
		string aOut = Play(31);
		Assert.Contains("sprite=_faceReses[4]", GameRun.Shown(aOut, -1));
		GameRun.AssertCleared(aOut, 31);
	}

	[Fact]
	public void St032TheScrewdriverOpensTheLockAndEveryPanelOnFaceTwoClears()
	{
		string aOut = Play(32);
		// se29 must come after se08 in the output.
		Assert.True(aOut.IndexOf("play se29") > aOut.IndexOf("play se08"));
		GameRun.AssertCleared(aOut, 32);
	}

	[Fact]
	public void St033LeversTurnAQuarterATap()
	{
		Play(33);
		// With precision 1 both values are rounded to one decimal, so 269.96 still passes as
		// 270.0.
		Assert.Equal(270f, Angle("_levers[0]"), 1);
		Assert.Equal(180f, Angle("_levers[1]"), 1);
	}
}
