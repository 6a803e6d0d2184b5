// Stand-in for the native dialog plugin: only the members the game calls. A dialog is printed as
// one line and waits for the player's answer, which the host hands in through Answer.
using System;

public class DialogManager
{
	const string DEFAULT_DECIDE = "YES";
	const string DEFAULT_CANCEL = "NO";
	const string DEFAULT_CLOSE = "Close";

	static readonly DialogManager sInstance = new DialogManager();
	static string sDecide = DEFAULT_DECIDE;
	static string sCancel = DEFAULT_CANCEL;
	static string sClose = DEFAULT_CLOSE;
	static bool sIsWaiting;
	static bool sIsSubmit;
	static Action<bool> sCallback;
	static int sLastId;

	public static DialogManager Instance {
		get { return sInstance; }
	}

	// True while a dialog waits for the player's answer.
	public static bool IsWaiting {
		get { return sIsWaiting; }
	}

	public void SetLabel(string decide, string cancel, string close)
	{
		sDecide = decide;
		sCancel = cancel;
		sClose = close;
	}

	public int ShowSelectDialog(string msg, Action<bool> del)
	{
		Console.WriteLine("[dialog] " + OneLine(msg) + " [" + sDecide + "/" + sCancel + "]");
		return Wait(false, del);
	}

	public int ShowSubmitDialog(string title, string msg, Action<bool> del)
	{
		Console.WriteLine("[dialog] " + OneLine(title) + ": " + OneLine(msg) + " [" + sClose + "]");
		return Wait(true, del);
	}

	// The player's answer to the waiting dialog; a submit dialog's callback always gets true.
	// Returns false when no dialog waits.
	public static bool Answer(bool iYes)
	{
		if (!sIsWaiting) {
			return false;
		}
		Action<bool> aCallback = sCallback;
		bool aResult = sIsSubmit || iYes;
		// Cleared first, so that the callback may open the next dialog.
		sIsWaiting = false;
		sCallback = null;
		if (aCallback != null) {
			aCallback(aResult);
		}
		return true;
	}

	// Drops any waiting dialog and the labels set, between runs.
	public static void Reset()
	{
		sIsWaiting = false;
		sCallback = null;
		sDecide = DEFAULT_DECIDE;
		sCancel = DEFAULT_CANCEL;
		sClose = DEFAULT_CLOSE;
	}

	static int Wait(bool iIsSubmit, Action<bool> iCallback)
	{
		sIsWaiting = true;
		sIsSubmit = iIsSubmit;
		sCallback = iCallback;
		return ++sLastId;
	}

	static string OneLine(string iText)
	{
		return iText.Replace("\r", "").Replace("\n", " ");
	}
}
