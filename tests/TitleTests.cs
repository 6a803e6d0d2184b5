/*
 * Tests the title screen either on a scene loaded by Title and driven frame by frame, or through
 * GameRun.Play scripts whose log is matched. Several tests play twice on the same save folder, so
 * the second run sees what the first saved. The MENU script gets past the arrival and the
 * touch-start fade before a test taps the menu buttons.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// The title screen's jobs, and the rules they rest on: the "new" badge and GameStrings' language.
public class TitleTests
{
	const string MENU = "wait 6s\ntap _title_touch_start\nwait 2s\n";

	/// <summary>
	/// Title runs no frames, so callers step the engine themselves.
	/// </summary>
	static Sc02Title Title(string iData)
	{
		Engine.Reset(iData);
		Engine.Settings.Clear();
		Engine.GameAssembly = typeof(SceneBase).Assembly;
		Engine.LoadScene("Sc02Title");
		return UnityEngine.Object.FindObjectOfType<Sc02Title>();
	}

	static void Run(float iSeconds)
	{
		// The loop stops below iSeconds * 60, so Run(0.75f) steps 45 frames and Run(1f) steps 60.
		for (int i = 0; i < iSeconds * 60f; i++) Engine.Frame();
	}

	/// <summary>
	/// A tap is a finger down, one frame, a finger up, then one more frame for the release to be
	/// handled.
	/// </summary>
	static void Tap(Transform iTarget)
	{
		Engine.FingerDown(0, Engine.ScreenPoint(iTarget.gameObject));
		Engine.Frame();
		Engine.FingerUp(0);
		Engine.Frame();
	}

	[Fact]
	public void ArrivalLeavesTheMenuClearAndScrollsTheBackgroundUpForFifteenSeconds()
	{
		Sc02Title aTitle = Title(GameRun.NewData());
		aTitle._title_BG.localPosition = new Vector3(0f, 2f, 0f);
		Run(1f);
		Assert.InRange(aTitle._title_BG.localPosition.y, -4.32f, -3.5f);
		// A share button with zero alpha shows the menu has not faded in yet.
		Assert.Equal(0f, aTitle._share_fb.GetComponent<SpriteRenderer>().color.a);
		Run(15f);
		Assert.Equal(2f, aTitle._title_BG.localPosition.y, 3);
	}

	[Fact]
	public void TheTouchStartTapFadesTheMenuInAndOnlyThenTheButtonsAnswer()
	{
		Sc02Title aTitle = Title(GameRun.DataWith("\tCLEAR_COUNT\t12\n"));
		Engine.Frame();
		// A sprite placed under the logo lets the test read the fade that the logo's children
		// receive.
		SpriteRenderer aLogoArt = new GameObject("art").AddComponent<SpriteRenderer>();
		aLogoArt.transform.parent = aTitle._logo;
		// -1 is a marker: any tap that starts the game overwrites it.
		MainCtrl.GetInstance()._startStageNo = -1;
		Tap(aTitle._gamestart);
		Assert.Equal(-1, MainCtrl.GetInstance()._startStageNo);
		Tap(aTitle._title_touch_start);
		Run(0.75f);
		Assert.False(aTitle._title_touch_start.gameObject.activeSelf);
		// At 0.75 s the fade is partway, between 0.3 and 0.7. By 1.75 s it is full.
		Assert.InRange(aLogoArt.color.a, 0.3f, 0.7f);
		Run(1f);
		Assert.Equal(1f, aLogoArt.color.a);
		Assert.Equal(1f, aTitle._bgm.GetComponent<SpriteRenderer>().color.a);
		Tap(aTitle._gamestart);
		Assert.Equal(12, MainCtrl.GetInstance()._startStageNo);
	}

	[Fact]
	public void TheMenuButtonsLoadTheirScenes()
	{
		foreach (string[] aPair in new[] { new[] { "_gamestart", "Sc03Main" }, new[] { "_stage_select", "Sc04Select" }, new[] { "_collection", "Sc06Collection" } })
		{
			string aOut = GameRun.Play(MENU + "tap " + aPair[0] + "\nwait 1s\n", "--set", "MainCtrl._startStageNo=5");
			// The pattern accepts both "[scene] X" and "Scene 'X" in the log.
			Assert.Matches("(\\[scene\\]|Scene ') ?" + aPair[1], aOut);
			// Game start sets the stage to 0 on this new save, replacing the 5 from --set. The
			// other buttons leave it unchanged.
			Assert.Equal(aPair[0] == "_gamestart" ? 0 : 5, MainCtrl.GetInstance()._startStageNo);
		}
	}

	[Fact]
	public void TheBgmButtonMutesAndGreysAndTheChoiceSurvivesARestart()
	{
		string aData = GameRun.NewData();
		// The first run only taps the BGM button. The second run on the same save must start
		// muted.
		GameRun.Play(MENU + "tap _bgm\n", "--data", aData);
		string aOut = GameRun.Play(MENU, "--data", aData);
		Assert.Contains("[sound] play bgm00 loop (muted)", aOut);
		// A red channel of 0.5 is the greyed look.
		Assert.Equal(0.5f, Engine.Find("SceneCtrl/_bgm").GetComponent<SpriteRenderer>().color.r);
	}

	[Fact]
	public void ShareAndMoreGamesGoThroughAnalytics()
	{
		string aOut = GameRun.Play(GameRun.Script("title.txt"), "--set", "MainCtrl._isDebugMode=true");
		Assert.Contains("[analytics] event BTN SHARE / TITLE MENU", aOut);
		Assert.Contains("[share]  https://play.google.com/store/apps/details?id=jp.co.dalrimex.escapeTower", aOut);
		Assert.Contains("[analytics] event BTN MORE GAMES / TITLE MENU", aOut);
		Assert.Contains("[appsflyer] trackEvent OpenDalrimexGames 0", aOut);
		Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Dalrimex", aOut);
	}

	[Fact]
	public void TheNewBadgeShowsWhileACharacterIsReleasedAndNotConfirmed()
	{
		string aData = GameRun.DataWith("chara3\tCHARACTER_RELEASED\tTrue\n");
		Assert.Contains("_collectionNew", GameRun.Play(MENU + "show SceneCtrl\n", "--data", aData));
		// The badge goes away only after chara3 is confirmed; its release mark stays in the save.
		SingletonMonoBehaviour<Characters>.GetInstance().confirm("chara3");
		Assert.DoesNotContain("_collectionNew", GameRun.Play(MENU + "show SceneCtrl\n", "--data", aData));
	}

	[Fact]
	public void TheLaunchInterstitialShowsFromTheSecondLaunchOn()
	{
		string aData = GameRun.NewData();
		Assert.DoesNotContain("[ad] interstitial", GameRun.Play("wait 6s\n", "--data", aData));
		Assert.Contains("[ad] interstitial shown and closed, screen type 3", GameRun.Play("wait 6s\n", "--data", aData));
	}

	[Fact]
	public void TheDebugMenuSavesTheClearCountsAsWritten()
	{
		string aData = GameRun.NewData();
		// The last pair leaves debug mode before "Unlock All", so the count stays at the 0 that
		// Reset saved.
		foreach (string[] aPair in new[] { new[] { "Unlock 65", "65" }, new[] { "Unlock All", "99" }, new[] { "Reset", "0" }, new[] { "Exit Debug Mode\ngui Unlock All", "0" } })
		{
			GameRun.Play("wait 6s\ngui " + aPair[0] + "\n", "--data", aData, "--set", "MainCtrl._isDebugMode=true");
			// Carriage returns are dropped so the match holds with either line ending.
			Assert.Contains("\tCLEAR_COUNT\t" + aPair[1] + "\n", File.ReadAllText(Path.Combine(aData, "SaveData.txt")).Replace("\r", ""));
		}
		Assert.False(MainCtrl.GetInstance()._isDebugMode);
	}

	static GameStrings Strings(string iLang, string iSaved)
	{
		// LANG stands for the device language.
		Environment.SetEnvironmentVariable("LANG", iLang);
		Title(GameRun.DataWith(iSaved));
		return SingletonMonoBehaviour<GameStrings>.GetInstance();
	}

	[Fact]
	public void GameStringsTakeTheSavedLanguageElseTheDevicesElseTheDefault()
	{
		// LANG is restored in the finally block, so later tests see the original value.
		string aLang = Environment.GetEnvironmentVariable("LANG");
		try
		{
			// The saved JAPANESE setting wins over the zh_TW device.
			Assert.Equal("見る", Strings("zh_TW.UTF-8", "GAMESTRINGS\tLanguage\tJAPANESE\n").getString("HintAd_Yes"));
			Assert.Equal("觀看", Strings("zh_CN.UTF-8", "").getString("HintAd_Yes"));
			// With no saved language, an en_US device falls back to Japanese.
			Assert.Equal(GameLanguage.JAPANESE, Strings("en_US.UTF-8", "").getLanguage());
		}
		finally { Environment.SetEnvironmentVariable("LANG", aLang); }
	}

	[Fact]
	public void AnUnknownStringCodeGivesAnEmptyString()
	{
		Title(GameRun.NewData());
		Assert.Equal("", SingletonMonoBehaviour<GameStrings>.GetInstance().getString("NoSuchCode"));
	}
}
