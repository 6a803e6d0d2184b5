/*
 * Plays the ending from the last stage with the scripted player and checks which pictures each
 * show displays, the transition effects, the review and share prompts and the return to the title.
 * The second test drives the engine directly, frame by frame, on a save marked as reviewed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The ending's job, played from the last stage, and its rule that a done review skips the review prompt.
public class EndingTests
{
	/// The pictures that each `show SceneCtrl` printed as shown, e.g. "1" or "3".
	static string[] ShownPictures(string iOutput)
	{
		// For each show SceneCtrl block, keeps the visible _edSprites lines and takes character 11
		// of each trimmed line, the digit after "_edSprites[" (11 characters long); a block
		// showing only _edSprites[3] yields "3".
		return iOutput.Split("> show SceneCtrl").Skip(1)
			.Select(s => string.Concat(s.Split("\n> ")[0].Split('\n').Where(l => l.Contains("_edSprites[") && !l.EndsWith(" hidden")).Select(l => l.Trim()[11])))
			.ToArray();
	}

	[Fact]
	public void TheLastStageLeadsToTheEndingWhoseTapsPlayEachTransitionThenTheReviewAndShareAndTheTitle()
	{
		string aOut = GameRun.Play(GameRun.Script("ending.txt"), "--set", "MainCtrl._isDebugMode=true");
		Assert.Contains("Start : Stage077", aOut);
		Assert.Contains("[scene] Sc05Ending\n[sound] play bgm05", aOut);
		Assert.Equal(new[] { "0", "1", "1", "3" }, ShownPictures(aOut));
		Assert.Contains("scale=(1.85, 1.85, 1.85)", aOut);
		Assert.Matches("_fadeCurtain \\(.*\\) sprite=none alpha=0.67", aOut);
		string aPrompts = aOut.Substring(aOut.IndexOf("> tap _edSprites[3]"));
		Assert.Matches("レビュー.*\n> dialog yes\n\\[url\\] .*\n> tap _edSprites\\[3\\]\n\\[dialog\\] .*シェア.*\n> dialog yes\n\\[share\\]", aPrompts);
		Assert.Contains("alpha=0.33\n> wait 2s\n[scene] Sc02Title", aPrompts);
	}

	[Fact]
	public void ADoneReviewSkipsTheReviewPromptAndTheShareIsTheLast()
	{
		string aData = GameRun.DataWith("\tIS_DID_REVIEW\tTrue\n");
		Engine.Reset(aData);
		Engine.Settings.Clear();
		Engine.GameAssembly = typeof(SceneBase).Assembly;
		DialogManager.Reset();
		Engine.LoadScene("Sc05Ending");
		// An empty target means answering the pending dialog with no instead of tapping; each tap
		// is followed by 120 frames, so its transition can finish before the next tap.
		foreach (string aTarget in new[] { "_edSprites[0]", "_edSprites[1]", "_edSprites[2]", "_edSprites[3]", "", "_edSprites[3]" })
		{
			if (aTarget == "") { Assert.True(DialogManager.Answer(false)); continue; }
			Engine.FingerDown(0, Engine.ScreenPoint(Engine.Find(aTarget)));
			Engine.Frame();
			Engine.FingerUp(0);
			for (int i = 0; i < 120; i++) Engine.Frame();
		}
		// Declining the share prompt on the last picture still ends on the title scene.
		Assert.Equal("Sc02Title", Engine.SceneName);
	}
}
