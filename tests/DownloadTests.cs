/*
 * Runs the title with asset bundles turned on against a local AssetServer and checks the download
 * menu, the status lines printed for each platform, the reload into the title, a resumed download
 * and sprites taken from the bundles. Each test gets a fresh save folder. The server is built on
 * port 0 and its actual port is read from Port. It is disposed at the end of its using block.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// The title's content download from the asset server stand-in, and the art taken from its bundles.
public class DownloadTests
{
	static string[] Args(int iPort, string iData)
	{
		// The two --set pairs switch MainCtrl to bundles and point DLManager at the local server's
		// port.
		return new[] { "--data", iData, "--set", "MainCtrl._useAssetBundle=true", "--set", "DLManager._serverUrl=http://127.0.0.1:" + iPort };
	}

	/// <summary>
	/// Regex.Escape makes the text literal, so the dot in "STATS.START" matches only a dot.
	/// </summary>
	static int Count(string iText, string iPart) { return Regex.Matches(iText, Regex.Escape(iPart)).Count; }

	[Fact]
	public void TheTitleDownloadsBothPlatformsReloadsAndASecondStartSkipsTheMenu()
	{
		using (AssetServer.Server aServer = new AssetServer.Server(0))
		{
			string aData = GameRun.NewData();
			string aFirst = GameRun.Play(GameRun.Script("download.txt"), Args(aServer.Port, aData));
			Assert.Contains("_downloadMenu", aFirst);
			Assert.Contains("barContent", aFirst);
			// Two starts and two final successes, matching the two platforms the test name speaks
			// of.
			Assert.Equal(2, Count(aFirst, "STATS.START"));
			Assert.Equal(4, Count(aFirst, "STATS.NOW_SUCCESS"));
			Assert.Equal(2, Count(aFirst, "STATS.SUCCESS"));
			// Only the output after the last title load is checked, so the menu seen before the
			// reload does not count.
			string aReloaded = aFirst.Substring(aFirst.LastIndexOf("[scene] Sc02Title"));
			Assert.Contains("> show SceneCtrl\n", aReloaded);
			Assert.Contains("_title_touch_start", aReloaded);
			Assert.DoesNotContain("_downloadMenu", aReloaded);

			// A second run on the same save folder: with no STATS lines at all, it does not
			// download again.
			string aSecond = GameRun.Play("wait 6s\nshow SceneCtrl\n", Args(aServer.Port, aData));
			Assert.Contains("[scene] Sc02Title", aSecond);
			Assert.DoesNotContain("STATS", aSecond);
			Assert.DoesNotContain("_downloadMenu", aSecond);
		}
	}

	[Fact]
	public void WithTheServerStoppedTheMenuShowsTheError()
	{
		int aPort;
		// The server is disposed as soon as its port is read, so the run connects to a port
		// nothing listens on.
		using (AssetServer.Server aServer = new AssetServer.Server(0)) aPort = aServer.Port;
		string aOut = GameRun.Play("wait 8s\nshow SceneCtrl/_downloadMenu\n", Args(aPort, GameRun.NewData()));
		Assert.Contains("STATS.ERROR", aOut);
		Assert.Contains("  _Error", aOut);
		// A single title load: after the error, the menu stays up and the title is not reloaded.
		Assert.Equal(1, Count(aOut, "[scene] Sc02Title"));
	}

	[Fact]
	public void ADownloadStoppedAfterTheFirstPlatformResumesAtTheSecondAndTheArtComesFromItsBundles()
	{
		string aData = GameRun.NewData();
		Engine.Reset(aData);
		// Saving WAS_DOWNLOAD as 1 before the run gives one STATS.START and two title loads, and
		// afterwards only the second platform's folder exists on disk.
		SingletonMonoBehaviour<SaveData>.GetInstance().set(DataKey.PUBLIC, "WAS_DOWNLOAD", 1);
		SingletonMonoBehaviour<SaveData>.GetInstance().save();
		using (AssetServer.Server aServer = new AssetServer.Server(0))
		{
			string aOut = GameRun.Play("wait 10s\n", Args(aServer.Port, aData));
			Assert.Equal(1, Count(aOut, "STATS.START"));
			Assert.Equal(2, Count(aOut, "[scene] Sc02Title"));
		}
		Assert.False(Directory.Exists(Path.Combine(aData, "AssetBundles", "Android")));
		Assert.True(Directory.Exists(Path.Combine(aData, "AssetBundles", "Android2")));

		MainCtrl aMain = MainCtrl.GetInstance();
		SpriteRenderer aTarget = new GameObject("target").AddComponent<SpriteRenderer>();
		// The assertion right after the call expects the sprite to be set already, without any
		// further frames.
		aMain.StartCoroutine(aMain.loadSprite("chara1_detail", aTarget));
		Assert.Equal("chara1_detail", aTarget.sprite.name);
		aMain.StartCoroutine(aMain.loadSprite("hint07", aTarget));
		// For a name that does not load from the bundles, the target is left with a null sprite.
		Assert.True(aTarget.sprite == null);
	}
}
