/*
 * Tests the stage select in two ways: through scripted plays from the title, whose printed log is
 * matched, and by driving the engine frame by frame on a scene built by Select. The engine's state
 * is static and is reset at the start of each Select or play. The tests cover which icons show
 * their picture and take taps, and how the scroller, dots and arrows follow a finger pressed in
 * the strip.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// The stage select's jobs, played from the title, and the rules they rest on: which icons can be
/// chosen, and the dot strip's scrolling.
public class SelectTests
{
	/// Sc04Select with this saved clear count, after a second.
	static Sc04Select Select(int iClearCount)
	{
		// The clear count is written after the reset and before the scene loads, so the select
		// reads it on its first frames.
		Engine.Reset(GameRun.NewData());
		Engine.Settings = new Dictionary<string, string>();
		Engine.GameAssembly = typeof(SceneBase).Assembly;
		SingletonMonoBehaviour<SaveData>.GetInstance().set(DataKey.PUBLIC, "CLEAR_COUNT", iClearCount);
		Engine.LoadScene("Sc04Select");
		// At 60 frames a second, 60 frames is the one second the summary speaks of.
		Run(60);
		return Object.FindObjectOfType<Sc04Select>();
	}

	static void Run(int iFrames)
	{
		for (int i = 0; i < iFrames; i++) Engine.Frame();
	}

	/// A point of the screen, in viewport units.
	static Vector2 At(float iX, float iY)
	{
		// Unity screen coordinates count y up from the bottom, so At(0.9f, 0.05f) is near the
		// lower right. On an 800x600 screen, At(0.9f, 0.5f) gives (720, 300).
		return new Vector2(iX * Screen.width, iY * Screen.height);
	}

	static int LitDots(Sc04Select iScene)
	{
		int aLit = 0;
		for (int i = 0; i < iScene._dots.childCount; i++)
		{
			GameObject aDot = iScene._dots.GetChild(i).gameObject;
			// Only active clones of the lit dot count, so unlit dots and hidden lit ones are
			// skipped.
			if (aDot.name == "_dotOnRes(Clone)" && aDot.activeSelf) aLit++;
		}
		return aLit;
	}

	[Fact]
	public void FromTheTitleTheSelectShowsTheUnlockedIconsScrollsByTheStripStartsStage3AndGoesHome()
	{
		// The scroller starts at index 4 with an equal target, so the strip begins there instead
		// of sliding from 0.
		string aData = GameRun.DataWith("\tCLEAR_COUNT\t3\n");
		string aOut = GameRun.Play(GameRun.Script("select.txt"), "--data", aData,
			"--set", "SpriteScroller2._floatIndex=4", "--set", "SpriteScroller2._targetFloatIndex=4");
		Assert.Contains("[scene] Sc04Select\n[sound] play bgm06 loop", aOut);
		// With clear count 3, St004 (index 3) is still unlocked and shows its picture, while St005
		// shows the default icon.
		Assert.Contains("St004 (-2.40, 7.00) sprite=stage04", aOut);
		Assert.Contains("St005 (-2.40, 4.50) sprite=_defIcon", aOut);
		// No scene line comes between the tap and the next wait, so the locked icon did nothing.
		Assert.Matches("> tap St005\n> wait 30\n> drag", aOut);
		Assert.Matches("_topArrow [^\n]*alpha=1.00\n> show _bottomArrow\n_bottomArrow [^\n]*alpha=1.00\n> show _icons/St035\nSt035 \\(-2.40, [0-4]\\.", aOut);
		Assert.Matches("_topArrow [^\n]*hidden\n> show _bottomArrow\n_bottomArrow [^\n]*alpha=1.00\n> tap St003\n\\[scene\\] Sc03Main", aOut);
		Assert.Contains("initialize St003", aOut);
		Assert.Matches("> tap _btnHome\n\\[scene\\] Sc02Title", aOut);
	}

	[Fact]
	public void IconsUpToClearCountShowTheirPictureAndAnswerThroughTheIconCameraALaterOneCannotBeChosen()
	{
		Sc04Select aScene = Select(1);
		// 1 << 20 selects layer 20 alone, the layer every icon is checked to be on below.
		Assert.Equal(1 << 20, aScene._iconCamera.cullingMask);
		Transform aIcons = aScene._icons.transform;
		for (int i = 0; i < aIcons.childCount; i++)
		{
			Transform aIcon = aIcons.GetChild(i);
			Assert.Equal("St" + (i + 1).ToString("000"), aIcon.name);
			Assert.Equal(20, aIcon.gameObject.layer);
			// With clear count 1, indexes 0 and 1 (St001, St002) are unlocked and show stage01 and
			// stage02.
			Assert.Equal(i <= 1 ? "stage0" + (i + 1) : "_defIcon", aIcon.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(i <= 1, aIcon.GetComponent<BoxCollider>() != null);
		}
		// St003 has no collider, so it is tapped first to show it does nothing. St002 then starts
		// stage number 1.
		foreach (string aTapped in new[] { "St003", "St002" })
		{
			Engine.FingerDown(0, Engine.ScreenPoint(Engine.Find(aTapped)));
			Engine.Frame();
			Engine.FingerUp(0);
			Run(2);
		}
		Assert.Equal(1, MainCtrl.GetInstance()._startStageNo);
		Assert.NotNull(Object.FindObjectOfType<Sc03Main>());
	}

	[Fact]
	public void TheStripScrollsOnlyWhilePressedInItLightingTheDotsWithinThreeAndTheArrowsWhileThereIsMore()
	{
		Sc04Select aScene = Select(3);
		SpriteScroller2 aScroller = aScene._icons;
		int aCount = MainCtrl.GetInstance()._stageCount;
		// The dots within three of index 0 are 0 to 3, which makes 4. At the middle, -3 to +3
		// makes 7.
		Assert.Equal(4, LitDots(aScene));
		Assert.False(aScene._topArrow.enabled);
		Assert.True(aScene._bottomArrow.enabled);
		// Pressed left of the strip: no scroll.
		Engine.FingerDown(0, At(0.8f, 0.5f));
		Run(2);
		Engine.FingerMove(0, At(0.9f, 0.3f));
		Run(60);
		Engine.FingerUp(0);
		Run(2);
		Assert.Equal(0f, aScroller._floatIndex);
		// Pressed halfway down the strip: the icons go halfway.
		Engine.FingerDown(0, At(0.9f, 0.5f));
		Run(120);
		// The last argument is a precision of one decimal place.
		Assert.Equal(aCount / 2f, aScroller._floatIndex, 1);
		Assert.Equal(7, LitDots(aScene));
		Assert.True(aScene._topArrow.enabled && aScene._bottomArrow.enabled);
		// Dragged below the strip: held at the last four icons.
		Engine.FingerMove(0, At(0.9f, 0.05f));
		Run(120);
		// aCount - 4 is the highest index, where the last four icons fill the strip.
		Assert.Equal(aCount - 4, aScroller._floatIndex, 1);
		Assert.True(aScene._topArrow.enabled);
		Assert.False(aScene._bottomArrow.enabled);
		Assert.Equal(aScroller.transform.position.y, aScroller.transform.GetChild(aCount - 4).position.y, 1);
		// Let go: a later move of another press doesn't scroll.
		Engine.FingerUp(0);
		Run(2);
		// This press begins outside the strip, so a later move into the strip must not scroll.
		Engine.FingerDown(0, At(0.5f, 0.5f));
		Run(2);
		Engine.FingerMove(0, At(0.9f, 0.8f));
		Run(60);
		Assert.Equal(aCount - 4, aScroller._floatIndex, 1);
	}
}
