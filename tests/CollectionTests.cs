/*
 * Plays the collection scene through the scripted player and checks the text it prints: the grid
 * of locked and released characters, the popup growing and shrinking, the title's new badge, a
 * saved confirmation and the two debug keys. The three lazy outputs each come from a single
 * scripted run, played on first use and shared by every test that reads it. Tests then pick single
 * `show` blocks from that output by index. Only the stage-clear test and the restart test play
 * runs of their own.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// The collection scene's jobs, played from the title by tests/scripts/collection.txt (run once) with
/// chara1 released in the save; and a character released by a stage clear (St064's, played by its script).
public class CollectionTests
{
	/// <summary>
	/// One save-file line, section TAB key TAB value, marking chara1 as released.
	/// </summary>
	const string RELEASED = "chara1\tCHARACTER_RELEASED\tTrue\n";

	/// <summary>
	/// One save folder shared by sOut and the restart test, so anything a run saves into it is
	/// loaded by later runs on the same folder.
	/// </summary>
	static readonly Lazy<string> sData = new Lazy<string>(() => GameRun.DataWith(RELEASED));
	/// <summary>
	/// In this output, show 0 is the title with its badge, 1 the grid, 2 the tap on a locked cell,
	/// 3 and 4 the opening and open popup, 5 and 6 the closing and closed popup, and the last one
	/// the title after Home.
	/// </summary>
	static readonly Lazy<string> sOut = new Lazy<string>(() => GameRun.Play(GameRun.Script("collection.txt"), "--data", sData.Value));
	/// <summary>
	/// A second run, in debug mode through --set, with chara1 already released and confirmed; its
	/// shows 0 and 1 follow the key A and key D commands.
	/// </summary>
	static readonly Lazy<string> sDebugOut = new Lazy<string>(() => GameRun.Play(GameRun.Script("collection_debug.txt"),
		"--data", GameRun.DataWith(RELEASED + "chara1\tCHARACTER_CONFIRMED\tTrue\n"), "--set", "MainCtrl._isDebugMode=true"));

	/// What the n-th `show` printed (from the end when n is negative).
	static string Shown(string iOutput, int n)
	{
		// Splitting at "\n> " cuts the output at each echoed script command, and only pieces
		// starting with "show" are kept, so n counts show commands alone; with 7 shows, n = -1
		// picks index 6.
		string[] aParts = iOutput.Split("\n> ").Where(x => x.StartsWith("show")).ToArray();
		return aParts[n >= 0 ? n : aParts.Length + n];
	}

	static int Count(string iText, string iPart)
	{
		// A split yields one piece more than there are occurrences: "a,b,c" split on "," gives 3
		// pieces, so 2.
		return iText.Split(iPart).Length - 1;
	}

	/// The popup's position and scale in a `show`.
	static float[] Popup(string iShown)
	{
		// Captures x and y and the first scale component from a line shaped "_popup (x, y)
		// scale=(sx, ...".
		Match m = Regex.Match(iShown, @"_popup \((\S+), (\S+)\) scale=\((\S+),");
		// The printed numbers use a decimal point, so they are parsed with the invariant culture
		// rather than the machine's.
		return new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
	}

	[Fact]
	public void AStageClearReleasesItsCharacterIntoTheCollectionWithItsNewMark()
	{
		// The save holds 63 clears, so the stage script opens stage 64; then it pauses, goes back
		// to the title and opens the collection, showing the badge and then chara8's cell.
		string aOut = GameRun.Play(GameRun.Script("st064.txt") + "tap _btnPause\ntap _pause/_btnTitle\nwait 2s\ntap _title_touch_start\n"
			+ "wait 1s\nshow _collectionNew\ntap _collection\nwait 1s\nshow _page1/chara8\n", "--data", GameRun.DataWith("\tCLEAR_COUNT\t63\n"));
		Assert.Contains("_collectionNew (", Shown(aOut, -2));
		Assert.Contains("sprite=chara8_thumbnail alpha=1.00\n  _new (-1.80, 4.30) sprite=none alpha=1.00\n", Shown(aOut, -1));
	}

	[Fact]
	public void TheGridShowsTheReleasedCharacterWithItsNewMarkAndTheOthersLocked()
	{
		Assert.DoesNotContain("[exception]", sOut.Value);
		string aGrid = Shown(sOut.Value, 1);
		// The cell positions step by 2.0 in x and -2.6 in y, from chara1 at (-3.20, 7.90) through
		// chara5 to chara9 at (0.80, 2.70), a three-by-three layout.
		Assert.Contains("chara1 (-3.20, 7.90)\n    _renderer (-0.80, 4.50) sprite=chara1_thumbnail alpha=1.00\n    _new (-0.60, 4.50) sprite=none alpha=1.00\n", aGrid);
		Assert.Contains("chara5 (-1.20, 5.30)", aGrid);
		Assert.Contains("chara9 (0.80, 2.70)", aGrid);
		// Eight locked sprites and eight hidden marks: of the nine cells, only chara1 is open, and
		// it shows its new mark.
		Assert.Equal(8, Count(aGrid, "sprite=_lockedSprite"));
		Assert.Equal(8, Count(aGrid, "hidden"));
	}

	[Fact]
	public void ALockedTapOpensNothingAndAReleasedTapGrowsItsPopupFromThePointAndConfirmsIt()
	{
		Assert.DoesNotContain("_objects", Shown(sOut.Value, 2));
		string aOpening = Shown(sOut.Value, 3);
		Assert.Contains("sprite=chara1_detail", aOpening);
		float[] aStart = Popup(aOpening);
		// While opening, the popup sits near chara1's cell (x below -2, y above 6) at a small
		// scale; once open, it is centred near the origin at a scale near 1.
		Assert.True(aStart[0] < -2f && aStart[1] > 6f && aStart[2] < 0.5f);
		string aOpen = Shown(sOut.Value, 4);
		float[] aEnd = Popup(aOpen);
		Assert.True(Math.Abs(aEnd[0]) < 0.1f && Math.Abs(aEnd[1]) < 0.1f && aEnd[2] > 0.9f);
		Assert.Contains("_objects", aOpen);
		// Opening the popup hides chara1's new mark, which is how the confirmation shows in the
		// grid.
		Assert.Contains("_new (-0.60, 4.50) sprite=none alpha=1.00 hidden", aOpen);
	}

	[Fact]
	public void CloseShrinksThePopupAway()
	{
		float[] aClosing = Popup(Shown(sOut.Value, 5));
		Assert.InRange(aClosing[2], 0.1f, 0.9f);
		string aClosed = Shown(sOut.Value, 6);
		Assert.True(Popup(aClosed)[2] < 0.1f);
		Assert.DoesNotContain("_objects", aClosed);
	}

	[Fact]
	public void HomeGoesBackToTheTitleWithoutItsNewBadge()
	{
		Assert.Contains("_collectionNew (", Shown(sOut.Value, 0));
		// Takes the text printed after the Home tap up to the next command, which must end with
		// the title scene load.
		Assert.EndsWith("[scene] Sc02Title", sOut.Value.Split("\n> tap _btnHome\n")[1].Split("\n> ")[0].Trim());
		Assert.Contains("no active object _collectionNew", Shown(sOut.Value, -1));
	}

	[Fact]
	public void AConfirmationIsSavedAndKeptAfterARestart()
	{
		// Replays collection.txt up to the debug key on the shared save folder, then shows
		// chara1's cell.
		string aOut = GameRun.Play(GameRun.Script("collection.txt").Split("key A")[0] + "show chara1\n", "--data", sData.Value);
		Assert.Contains("no active object _collectionNew", Shown(aOut, 0));
		Assert.Contains("_new (-0.60, 4.50) sprite=none alpha=1.00 hidden", Shown(aOut, 1));
	}

	[Fact]
	public void DebugKeyAReleasesEveryCharacterAndReloadsOnlyInDebugMode()
	{
		// In the normal run, key A does not reload the collection, so the collection scene is
		// loaded only once.
		Assert.Equal(1, Count(sOut.Value, "[scene] Sc06Collection"));
		Assert.Contains("> key A\n[scene] Sc06Collection", sDebugOut.Value);
		string aGrid = Shown(sDebugOut.Value, 0);
		Assert.Equal(9, Count(aGrid, "_thumbnail"));
		// Nine thumbnails and one hidden mark: chara1 was already confirmed in the save, while the
		// eight characters just released show their new marks.
		Assert.Equal(1, Count(aGrid, "hidden"));
	}

	[Fact]
	public void DebugKeyDClearsTheReleasedAndConfirmedFlagsSavesAndReloads()
	{
		Assert.Contains("> key D\n[scene] Sc06Collection", sDebugOut.Value);
		string aGrid = Shown(sDebugOut.Value, 1);
		// After key D, all nine cells are locked again and every new mark is hidden.
		Assert.Equal(9, Count(aGrid, "sprite=_lockedSprite"));
		Assert.Equal(9, Count(aGrid, "hidden"));
	}
}
