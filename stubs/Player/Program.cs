// The host's part of the Unity player and the phone: starts scene Sc01Splash, runs frames, and plays
// the player's touches, tilts, keys and answers from typed commands (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		const int DragFrames = 10;

		public static int Main(string[] args)
		{
			return Run(args, Console.In);
		}

		/// Runs the game with the given options, reading commands from iInput unless --script names a file.
		public static int Run(string[] args, TextReader iInput)
		{
			string aData = null;
			Dictionary<string, string> aSettings = new Dictionary<string, string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--script" && i + 1 < args.Length) iInput = new StringReader(File.ReadAllText(args[++i]));
				else if (args[i] == "--data" && i + 1 < args.Length) aData = args[++i];
				else if (args[i] == "--set" && i + 1 < args.Length)
				{
					string[] aPair = args[++i].Split(new[] { '=' }, 2);
					aSettings[aPair[0]] = aPair.Length > 1 ? aPair[1] : "true";
				}
				else { Console.Error.WriteLine("usage: Player [--script FILE] [--data DIR] [--set Type.field=value]..."); return 2; }
			}
			Engine.Reset(aData);
			Engine.Settings = aSettings;
			Engine.GameAssembly = typeof(SceneBase).Assembly;
			DialogManager.Reset();
			Engine.LoadScene("Sc01Splash");
			string aLine;
			// Unlike Unity's player, which runs frames on its own, no frame runs here unless a
			// command asks for one, so game time stands still while no input comes.
			while ((aLine = iInput.ReadLine()) != null)
			{
				aLine = aLine.Trim();
				if (aLine.Length == 0 || aLine.StartsWith("#")) continue;
				Console.Out.WriteLine("> " + aLine);
				if (aLine == "quit") break;
				try { Execute(aLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)); }
				catch (PlayerError e) { Console.Out.WriteLine("[player] " + e.Message); }
			}
			Console.Out.Flush();
			return 0;
		}

		class PlayerError : Exception { public PlayerError(string iMessage) : base(iMessage) { } }

		static void Execute(string[] iWords)
		{
			int aArg = 1;
			int aFinger = 0;
			if (iWords.Length > 1 && iWords[1].StartsWith("#")) { aFinger = int.Parse(iWords[1].Substring(1)); aArg = 2; }
			switch (iWords[0])
			{
			case "tap":
				Engine.FingerDown(0, Point(Need(iWords, 1)));
				Engine.Frame();
				Engine.FingerUp(0);
				Engine.Frame();
				break;
			case "down":
				Engine.FingerDown(aFinger, Point(Need(iWords, aArg)));
				Engine.Frame();
				break;
			case "move":
				Engine.FingerMove(aFinger, iWords.Length > aArg + 1 ? Offset(Current(aFinger), iWords[aArg], iWords[aArg + 1]) : Point(Need(iWords, aArg)));
				Engine.Frame();
				break;
			case "up":
				Engine.FingerUp(aFinger);
				Engine.Frame();
				break;
			case "drag":
			{
				Vector2 aFrom = Point(Need(iWords, 1));
				Vector2 aTo = Offset(aFrom, Need(iWords, 2), Need(iWords, 3));
				Slide(aFrom, aTo, iWords.Length > 4 ? int.Parse(iWords[4]) : DragFrames);
				break;
			}
			case "flick":
			{
				Vector2 aFrom = new Vector2(Screen.width / 2f, Screen.height / 2f);
				Slide(aFrom, Offset(aFrom, Need(iWords, 1), Need(iWords, 2)), 3);
				break;
			}
			case "tilt":
				Engine.Tilt(new Vector3(Number(Need(iWords, 1)), Number(Need(iWords, 2)), Number(Need(iWords, 3))));
				Engine.Frame();
				break;
			case "key":
				Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), Need(iWords, 1), true));
				Engine.Frame();
				break;
			case "gui":
				Engine.Gui(string.Join(" ", iWords, 1, iWords.Length - 1));
				Engine.Frame();
				break;
			case "collide":
				Engine.Contact(Target(Need(iWords, 1)), Target(Need(iWords, 2)), iWords.Length > 3 && iWords[3] == "exit");
				Engine.Frame();
				break;
			case "dialog":
				if (!DialogManager.Answer(Need(iWords, 1) == "yes")) throw new PlayerError("no dialog is waiting");
				Engine.Frame();
				break;
			case "wait":
			{
				string w = Need(iWords, 1);
				// A phone's frames differ in length, but a wait given in seconds counts 60 frames
				// a second here: "wait 1.5s" runs Math.Round(1.5 * 60) = 90 frames, while "wait
				// 20" runs 20.
				int aFrames = w.EndsWith("s") ? (int)Math.Round(Number(w.TrimEnd('s')) * 60f) : int.Parse(w);
				for (int i = 0; i < aFrames; i++) Engine.Frame();
				break;
			}
			case "show":
				Console.Out.WriteLine(Engine.Describe(iWords.Length > 1 ? Target(iWords[1]) : null));
				break;
			default:
				throw new PlayerError("unknown command " + iWords[0]);
			}
		}

		static void Slide(Vector2 iFrom, Vector2 iTo, int iFrames)
		{
			Engine.FingerDown(0, iFrom);
			Engine.Frame();
			for (int i = 1; i <= iFrames; i++)
			{
				Engine.FingerMove(0, iFrom + (iTo - iFrom) * ((float)i / iFrames));
				Engine.Frame();
			}
			Engine.FingerUp(0);
			Engine.Frame();
		}

		static string Need(string[] iWords, int i)
		{
			if (i >= iWords.Length) throw new PlayerError(iWords[0] + ": missing argument");
			return iWords[i];
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static GameObject Target(string iPath)
		{
			GameObject g = Engine.Find(iPath);
			if (g == null) throw new PlayerError("no active object " + iPath);
			return g;
		}

		static Vector2 Point(string iPath) { return Engine.ScreenPoint(Target(iPath)); }

		static Vector2 Current(int iFinger)
		{
			Vector2? p = Engine.FingerPosition(iFinger);
			if (p == null) throw new PlayerError("finger " + iFinger + " is not down");
			return p.Value;
		}

		/// DX and DY are in world units; the screen shows 2 * 5 units from bottom to top.
		static Vector2 Offset(Vector2 iFrom, string iDx, string iDy)
		{
			float aPixels = Screen.height / 10f;
			return iFrom + new Vector2(Number(iDx), Number(iDy)) * aPixels;
		}
	}
}
