/*
 * Checks the main scene, first played from the title with the scripted player and then driven
 * frame by frame on a chosen stage: item slots, hint credits, CLEAR_COUNT and St001's button
 * order. Start resets the engine and replaces the settings with only the start stage, so no --set
 * value carries over between tests. It writes the given public save values before loading
 * Sc03Main, then runs 60 frames and returns the scene. Tap presses and releases on a named object
 * with frames in between.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// The main scene's job, played from the title, and the rules it rests on: the item slots, the hint
/// credits, CLEAR_COUNT and St001's button order.
public class MainSceneTests
{
	/// Sc03Main on stage iStageNo, with these saved values.
	static Sc03Main Start(string iData, int iStageNo, params (string, int)[] iSaved)
	{
		Engine.Reset(iData);
		// _startStageNo counts from 0: the tests use 0 for St001's buttons, and clearing stage 1
		// on a save of 0 stores a CLEAR_COUNT of 2.
		Engine.Settings = new Dictionary<string, string> { { "MainCtrl._startStageNo", iStageNo.ToString() } };
		Engine.GameAssembly = typeof(SceneBase).Assembly;
		DialogManager.Reset();
		SaveData aSave = SingletonMonoBehaviour<SaveData>.GetInstance();
		foreach (var aPair in iSaved) aSave.set(DataKey.PUBLIC, aPair.Item1, aPair.Item2);
		Engine.LoadScene("Sc03Main");
		for (int i = 0; i < 60; i++) Engine.Frame();
		return Object.FindObjectOfType<Sc03Main>();
	}

	static void Tap(string iTarget)
	{
		Engine.FingerDown(0, Engine.ScreenPoint(Engine.Find(iTarget)));
		Engine.Frame();
		Engine.FingerUp(0);
		Engine.Frame();
		Engine.Frame();
	}

	/// What the first show of iTarget printed.
	static string Shown(string iOutput, string iTarget)
	{
		// The + 1 drops the leading '>'; if the show is missing, IndexOf gives -1, so the search
		// starts at 0 and returns the first command's text.
		string aRest = iOutput.Substring(iOutput.IndexOf("> show " + iTarget) + 1);
		return aRest.Contains("\n> ") ? aRest.Substring(0, aRest.IndexOf("\n> ")) : aRest;
	}

	[Fact]
	public void AGameFromTheTitleClearsSt001AndUsesTheScrewdriverInSt002AndARestartKeepsTheClearCount()
	{
		string aData = GameRun.NewData();
		string aOut = GameRun.Play(GameRun.Script("main_scene.txt"), "--data", aData);
		Assert.Contains("_jyro_caution", Shown(aOut, "St001(Clone)"));
		Assert.Contains("St001(Clone) (0.00, 0.00) scale=(0.48", GameRun.Shown(aOut, 1));
		Assert.Contains("[ad] interstitial", aOut.Substring(aOut.IndexOf("Clear : Stage001")));
		Assert.Contains("Start : Stage002", aOut);
		Assert.DoesNotContain("Start : Stage003", aOut);
		Assert.Contains("Tap Item : ItemBox01", aOut);
		// The whole run must play se11 exactly five times.
		Assert.Equal(5, aOut.Split("play se11").Length - 1);
		Assert.DoesNotContain("_bgi", Shown(aOut, "St002(Clone)"));
		Assert.Contains("Hint Open 002", aOut.Substring(aOut.IndexOf("> dialog yes")));
		Assert.Contains("Clear : Stage002", aOut);
		// A second run on the same save, in debug mode: with two stages cleared, Game Start opens
		// Stage003, and Back twice leads to St001, where the caution is no longer shown.
		aOut = GameRun.Play("wait 6s\ntap _title_touch_start\nwait 1s\ntap _gamestart\nwait 1s\ngui Back\nwait 2s\ngui Back\nwait 2s\nshow St001(Clone)\n",
			"--data", aData, "--set", "MainCtrl._isDebugMode=true");
		Assert.Contains("Start : Stage003", aOut);
		Assert.DoesNotContain("_jyro_caution", Shown(aOut, "St001(Clone)"));
	}

	[Fact]
	public void ItemWindowPutsAnItemInTheFirstEmptySlotElseTheFirstInactiveOne()
	{
		ItemWindow aWindow = Start(GameRun.NewData(), 1)._itemWindow;
		// Six items fill slots 0 to 5; releasing item002, item005 and item006 leaves slots 1, 3
		// and 4 holding released items.
		foreach (string aId in new[] { "item001", "item002", "item004", "item005", "item006", "item007" }) aWindow.addItem(aId);
		aWindow.releaseItem("item002");
		aWindow.releaseItem("item005");
		aWindow.releaseItem("item006");
		// Adding item002 again makes slot 1 white, and item008 lands in slot 3, the lowest
		// released slot, while slot 4 keeps item006.
		aWindow.addItem("item002");
		Assert.Equal(Color.white, aWindow._itemBoxes[1]._renderer.color);
		aWindow.addItem("item008");
		Assert.Equal("item008", aWindow._itemBoxes[3]._item.StringID);
		Assert.Equal("item006", aWindow._itemBoxes[4]._item.StringID);
		// ItemBox names count from 1: ItemBox05 is slot 4, whose released item cannot be selected,
		// and ItemBox02 is slot 1.
		Tap("ItemBox05");
		Assert.Null(aWindow.getSelectItem());
		Tap("ItemBox02");
		Assert.Equal("item002", aWindow.getSelectItem().StringID);
	}

	[Fact]
	public void AHintSpendsACreditAndWithoutOneTheMovieAddsThree()
	{
		Sc03Main aScene = Start(GameRun.NewData(), 0, ("HINT_CREDIT", 1));
		SaveData aSave = SingletonMonoBehaviour<SaveData>.GetInstance();
		// With one credit, the hint opens, pauses time and spends the credit down to 0.
		Tap("_btnHint");
		Assert.True(aScene._isHint);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0, aSave.get(DataKey.PUBLIC, "HINT_CREDIT", -1));
		Tap("_hintCtrl/_btnContinue");
		Assert.Equal(1f, Time.timeScale);
		Tap("_btnHint");
		Assert.False(aScene._isHint);
		// Without a credit, the hint stays closed; two accepted dialogs, the movie path, add three
		// credits, and the next hint spends one, leaving 2.
		Assert.True(DialogManager.Answer(true));
		Assert.True(DialogManager.Answer(true));
		Assert.Equal(3, aSave.get(DataKey.PUBLIC, "HINT_CREDIT", -1));
		Tap("_btnHint");
		Assert.True(aScene._isHint);
		Assert.Equal(2, aSave.get(DataKey.PUBLIC, "HINT_CREDIT", -1));
	}

	[Fact]
	public void ClearCountGrowsToTheClearedStageAndNeverShrinks()
	{
		foreach (int aSaved in new[] { 0, 5 })
		{
			Start(GameRun.NewData(), 1, ("CLEAR_COUNT", aSaved));
			Tap("_switch");
			Tap("_clearHole");
			// CLEAR_COUNT is kept at the larger of the saved value and the cleared stage: 0
			// becomes 2, and 5 stays 5.
			Assert.Equal(aSaved == 0 ? 2 : 5, SingletonMonoBehaviour<SaveData>.GetInstance().get(DataKey.PUBLIC, "CLEAR_COUNT", -1));
		}
	}

	[Fact]
	public void St001ButtonsPressedOutOfOrderAllGoOff()
	{
		// WAS_PLAY_STAGE001 is saved as 1 before St001 loads, so the test starts from a save that
		// has played this stage.
		Start(GameRun.NewData(), 0, ("WAS_PLAY_STAGE001", 1));
		// Out of order, the red lights go off and no clear hole appears; in the order 01, 02, 03,
		// it does.
		foreach (string aButton in new[] { "_btn02", "_btn01", "_btn03" }) Tap(aButton);
		Assert.Null(Engine.Find("_red01"));
		Assert.Null(Engine.Find("_red03"));
		Assert.Null(Engine.Find("_clearHole"));
		foreach (string aButton in new[] { "_btn01", "_btn02", "_btn03" }) Tap(aButton);
		Assert.NotNull(Engine.Find("_clearHole"));
	}
}
