/*
 * Checks the splash scene's timing through the scripted player, then drives the engine directly to
 * check save data, XML import under a comma-decimal culture, tap, drag and flick detection,
 * singletons surviving a scene load, and tap targeting. Start resets the engine on a given save
 * folder, clears the --set settings, points the engine at the game assembly, loads the splash
 * scene and runs one frame. Calling Start twice on one folder stands in for a restart.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// The splash scene's job, and the rules of the engine and the game's framework that every scene rests on.
public class FrameworkTests
{
	static void Start(string iData)
	{
		Engine.Reset(iData);
		Engine.Settings.Clear();
		Engine.GameAssembly = typeof(SceneBase).Assembly;
		Engine.LoadScene("Sc01Splash");
		Engine.Frame();
	}

	[Fact]
	public void SplashHidesTheLogoAtTwoSecondsSlidesTheStarAwayAndMovesToTheTitleAtFive()
	{
		// The two SplashManager shows fall on either side of frame 120. 119 + 10 + 160 = 289
		// frames pass before show SceneCtrl, and the title must not load before it but must load
		// within the following second.
		string aOut = GameRun.Play("wait 119\nshow SplashManager\nwait 10\nshow SplashManager\nwait 160\nshow SceneCtrl\nwait 1s\n");
		Assert.Contains("dalrimexLogo", GameRun.Shown(aOut, 0));
		string aLater = GameRun.Shown(aOut, 1);
		Assert.DoesNotContain("dalrimexLogo", aLater);
		// A star x below -4 means it has slid away to the left.
		Assert.True(float.Parse(System.Text.RegularExpressions.Regex.Match(aLater, @"star \((-?[0-9.]+),").Groups[1].Value) < -4f);
		Assert.DoesNotContain("Sc02Title", aOut.Substring(0, aOut.IndexOf("> show SceneCtrl")));
		Assert.Contains("[ad] banner", aOut);
		Assert.Contains("[scene] Sc02Title", aOut);
	}

	[Fact]
	public void SaveDataKeepsValuesBySectionAndKeyAcrossARestart()
	{
		string aData = GameRun.NewData();
		Start(aData);
		SaveData aSave = SingletonMonoBehaviour<SaveData>.GetInstance();
		aSave.set(DataKey.PUBLIC, "KEY", 3);
		// A section can be any string, such as a character id, not only DataKey.PUBLIC.
		aSave.set("chara1", "KEY", 7);
		aSave.save();
		Start(aData);
		aSave = SingletonMonoBehaviour<SaveData>.GetInstance();
		Assert.Equal(3, aSave.get(DataKey.PUBLIC, "KEY", 0));
		Assert.Equal(7, aSave.get("chara1", "KEY", 0));
		// A section never saved returns the given default.
		Assert.Equal(-1, aSave.get("chara2", "KEY", -1));
	}

	/// <summary>
	/// Minimal shapes for XMLUtility.Import: the List element fills the array field and each
	/// Element becomes one Sized.
	/// </summary>
	public class Sized { public float Size; }
	public class SizedList { public Sized[] List; }

	[Fact]
	public void XmlImportReadsADecimalPointWhereTheCultureWritesAComma()
	{
		CultureInfo aCulture = CultureInfo.CurrentCulture;
		// de-DE writes a comma as its decimal separator, so "1.5" must still read as 1.5 under it;
		// the finally block restores the culture even if Import throws.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		SizedList aList = new SizedList();
		try { XMLUtility.Import(aList, "<List><Element><Size>1.5</Size></Element></List>"); }
		finally { CultureInfo.CurrentCulture = aCulture; }
		Assert.Equal(1.5f, aList.List[0].Size);
	}

	static void Slide(GameObject iFrom, Vector2 iBy, int iFrames)
	{
		// Presses at the object's screen point, then moves in iFrames equal steps with a frame
		// after each, then releases. With iFrames 0 there is no move, which makes a tap; 200 px
		// over 60 frames is a slow drag, and over 3 frames a fast flick.
		Vector2 aStart = Engine.ScreenPoint(iFrom);
		Engine.FingerDown(0, aStart);
		Engine.Frame();
		for (int i = 1; i <= iFrames; i++) { Engine.FingerMove(0, aStart + iBy * ((float)i / iFrames)); Engine.Frame(); }
		Engine.FingerUp(0);
		Engine.Frame();
	}

	[Fact]
	public void TouchManagerTellsATapFromADragAndAFlick()
	{
		Start(GameRun.NewData());
		TouchManager aTouch = SingletonMonoBehaviour<TouchManager>.GetInstance();
		GameObject aTarget = new GameObject("Buttons").AddComponent<TouchDownCtrl>()._RecvObject;
		Slide(aTarget, Vector2.zero, 0);
		Assert.True(aTouch.IsTapped(aTarget.transform));
		Assert.False(aTouch.IsFlicked());
		Slide(aTarget, new Vector2(200f, 0f), 60);
		Assert.False(aTouch.IsTapped());
		Assert.False(aTouch.IsFlicked());
		Slide(aTarget, new Vector2(200f, 0f), 3);
		Assert.False(aTouch.IsTapped());
		Assert.True(aTouch.IsFlicked());
		Assert.True(aTouch.FlickDirection().x > 0f);
	}

	[Fact]
	public void ASceneLoadKeepsTheSingletonsAndDropsTheScenesObjects()
	{
		Start(GameRun.NewData());
		MainCtrl aMain = SingletonMonoBehaviour<MainCtrl>.GetInstance();
		Sc01Splash aScene = Object.FindObjectOfType<Sc01Splash>();
		Engine.LoadScene("Sc01Splash");
		// The old scene object compares equal to null once the load has dropped it, even though
		// the variable still holds it.
		Assert.True(aScene == null);
		Assert.NotNull(Object.FindObjectOfType<Sc01Splash>());
		Assert.Same(aMain, SingletonMonoBehaviour<MainCtrl>.GetInstance());
		Assert.True(aMain != null);
	}

	[Fact]
	public void APlaceholderIsHitByATapOnItAloneAmongOthers()
	{
		Start(GameRun.NewData());
		TouchManager aTouch = SingletonMonoBehaviour<TouchManager>.GetInstance();
		GameObject aOther = new GameObject("Buttons");
		TouchDownCtrl aButton = aOther.AddComponent<TouchDownCtrl>();
		// A second control under another parent name: each tap must hit only the object under the
		// finger.
		GameObject aTarget = new GameObject("Others").AddComponent<TouchDownCtrl>()._RecvObject;
		Slide(aButton._RecvObject, Vector2.zero, 0);
		Assert.Same(aButton._RecvObject.transform, aTouch.TappedTransform());
		Assert.False(aTouch.IsTapped(aTarget.transform));
		Slide(aTarget, Vector2.zero, 0);
		Assert.True(aTouch.IsTapped(aTarget.transform));
		Assert.False(aTouch.IsTapped(aButton._RecvObject.transform));
	}
}
