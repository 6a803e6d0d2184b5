// Stand-ins for Unity's static services (Time, Screen, Application, Debug, GUI, Input, Physics,
// Resources) and the orthographic camera, driven by the engine loop in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public sealed class Time
	{
		internal static float sTime;
		internal static int sFrame;
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// This is always the engine's fixed frame length times timeScale. Unity measures how long
		/// each frame really took.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameSeconds * timeScale; } }
		public static float time { get { return sTime; } }
		public static int frameCount { get { return sFrame; } }
		/// <summary>
		/// Counted from the frame number rather than from a clock as in Unity, so it does not
		/// advance between frames.
		/// </summary>
		public static float realtimeSinceStartup { get { return sFrame * Engine.FrameSeconds; } }
	}

	public sealed class Screen
	{
		/// <summary>
		/// The screen is fixed at 640 by 1136 in this stub. Unity reports the current window or
		/// device resolution.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
		public static int sleepTimeout { get; set; }
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese, Korean, Unknown }

	public sealed class Application
	{
		internal static string sDataPath;
		public static int targetFrameRate { get; set; }
		public static string persistentDataPath
		{
			get
			{
				if (sDataPath == null) sDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzle-player");
				Directory.CreateDirectory(sDataPath);
				return sDataPath;
			}
		}
		public static SystemLanguage systemLanguage
		{
			get
			{
				// The language comes from the LANG environment variable here. Unity asks the
				// operating system instead.
				string aLang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (aLang.StartsWith("ja")) return SystemLanguage.Japanese;
				if (aLang.StartsWith("zh_TW") || aLang.StartsWith("zh_HK") || aLang.StartsWith("zh-Hant")) return SystemLanguage.ChineseTraditional;
				if (aLang.StartsWith("zh_CN") || aLang.StartsWith("zh-Hans")) return SystemLanguage.ChineseSimplified;
				if (aLang.StartsWith("zh")) return SystemLanguage.Chinese;
				if (aLang.StartsWith("ko")) return SystemLanguage.Korean;
				if (aLang.StartsWith("en")) return SystemLanguage.English;
				return SystemLanguage.Unknown;
			}
		}
		/// <summary>
		/// This only prints the address. Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
		/// The scene load: finishes the frame, then builds scene `name`.
		public static void LoadLevel(string name) { Engine.sPendingScene = name; }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Engine.Print("[warning] " + message); }
		public static void LogError(object message) { Engine.Print("[error] " + message); }
	}

	public class GUI
	{
		internal static string sPressed;
		/// True on the frame when the player's `gui LABEL` names this label.
		public static bool Button(Rect position, string text)
		{
			// position is ignored and nothing is drawn. Unity draws the button and reports a click
			// inside position.
			if (sPressed == null || sPressed != text) return false;
			sPressed = null;
			return true;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		internal int mFingerId;
		internal Vector2 mPosition;
		internal Vector2 mDelta;
		internal TouchPhase mPhase;
		public int fingerId { get { return mFingerId; } }
		public Vector2 position { get { return mPosition; } }
		public Vector2 deltaPosition { get { return mDelta; } }
		public TouchPhase phase { get { return mPhase; } }
	}

	public enum KeyCode { None, A, B, D, Space }

	public sealed class Gyroscope
	{
		public bool enabled { get; set; }
		public Quaternion attitude { get; internal set; } = Quaternion.identity;
	}

	/// Finger 0 is both the first touch and the mouse. The player moves the fingers between frames.
	public sealed class Input
	{
		internal class Finger { public Vector2 mPosition; public Vector2 mLast; public bool mDown; public bool mBegan; public bool mEnded; }
		internal static SortedDictionary<int, Finger> sFingers = new SortedDictionary<int, Finger>();
		internal static Vector3 sMouse;
		internal static HashSet<KeyCode> sKeys = new HashSet<KeyCode>();
		static Gyroscope sGyro = new Gyroscope();
		internal static Vector3 sAcceleration = new Vector3(0f, 0f, -1f);

		internal static void Reset()
		{
			sFingers.Clear(); sKeys.Clear(); sMouse = Vector3.zero;
			sAcceleration = new Vector3(0f, 0f, -1f); sGyro = new Gyroscope();
		}

		public static Vector3 acceleration { get { return sAcceleration; } }
		public static Gyroscope gyro { get { return sGyro; } }
		public static Vector3 mousePosition { get { return sMouse; } }
		public static int touchCount { get { return sFingers.Count; } }
		public static Touch[] touches
		{
			get
			{
				List<Touch> aList = new List<Touch>();
				foreach (var f in sFingers)
				{
					Touch t = new Touch();
					t.mFingerId = f.Key;
					t.mPosition = f.Value.mPosition;
					t.mDelta = f.Value.mPosition - f.Value.mLast;
					t.mPhase = f.Value.mBegan ? TouchPhase.Began : f.Value.mEnded ? TouchPhase.Ended
						: t.mDelta != Vector2.zero ? TouchPhase.Moved : TouchPhase.Stationary;
					aList.Add(t);
				}
				return aList.ToArray();
			}
		}
		/// <summary>
		/// Only button 0 is mapped, to finger 0, so buttons 1 and 2 are never down here, unlike
		/// Unity.
		/// </summary>
		static Finger Mouse(int button) { Finger f; return button == 0 && sFingers.TryGetValue(0, out f) ? f : null; }
		public static bool GetMouseButton(int button) { Finger f = Mouse(button); return f != null && (f.mDown || f.mEnded); }
		public static bool GetMouseButtonDown(int button) { Finger f = Mouse(button); return f != null && f.mBegan; }
		public static bool GetMouseButtonUp(int button) { Finger f = Mouse(button); return f != null && f.mEnded; }
		public static bool GetKeyDown(KeyCode key) { return sKeys.Contains(key); }
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		public static Camera main
		{
			get
			{
				Camera aFirst = null;
				foreach (GameObject g in Engine.sObjects)
				{
					if (!g.activeInHierarchy) continue;
					Camera c = g.mComponents.OfType<Camera>().FirstOrDefault();
					if (c == null || !c.enabled) continue;
					// The camera is chosen by the name Main Camera, falling back to the first
					// enabled camera. Unity looks only for an enabled camera tagged MainCamera and
					// otherwise gives null.
					if (g.name == "Main Camera") return c;
					if (aFirst == null) aFirst = c;
				}
				return aFirst;
			}
		}
		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			// Camera rotation and projection are ignored: every camera maps the screen as an
			// unrotated orthographic view, unlike Unity.
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * 2f * HalfWidth,
				c.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / (2f * HalfWidth) + 0.5f) * Screen.width,
				((position.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, position.z - c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position) { return ScreenToWorldPoint(ViewportToScreenPoint(position)); }
		public Vector3 WorldToViewportPoint(Vector3 position) { return ScreenToViewportPoint(WorldToScreenPoint(position)); }
		public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z); }
		public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
			return new Ray(o, Vector3.forward);
		}
	}

	public sealed class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, ~(1 << 2)); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float aBest = float.MaxValue;
			foreach (GameObject g in Engine.sObjects)
			{
				if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				foreach (Component c in g.mComponents)
				{
					Collider col = c as Collider;
					if (col == null || !col.enabled || col.mDestroyed) continue;
					float d;
					if (Hits(col, ray, out d) && d >= 0f && d <= maxDistance && d < aBest)
					{
						aBest = d;
						hitInfo.mCollider = col;
					}
				}
			}
			return hitInfo.mCollider != null;
		}

		/// Where the ray crosses the collider's depth, is that point inside the collider?
		static bool Hits(Collider iCol, Ray iRay, out float oDistance)
		{
			Transform t = iCol.transform;
			Vector3 aCenter = iCol is BoxCollider ? ((BoxCollider)iCol).center : iCol is SphereCollider ? ((SphereCollider)iCol).center : Vector3.zero;
			Vector3 aWorld = t.TransformPoint(aCenter);
			oDistance = iRay.direction.z != 0f ? (aWorld.z - iRay.origin.z) / iRay.direction.z : 0f;
			Vector3 p = iRay.origin + iRay.direction * oDistance;
			Vector3 s = t.lossyScale;
			if (iCol is SphereCollider)
			{
				float r = ((SphereCollider)iCol).radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
				return new Vector2(p.x - aWorld.x, p.y - aWorld.y).magnitude <= r;
			}
			Vector3 aSize = iCol is BoxCollider ? ((BoxCollider)iCol).size : Vector3.one;
			Vector3 aLocal = Quaternion.Inverse(t.rotation) * (p - aWorld);
			return Mathf.Abs(aLocal.x) <= Mathf.Abs(aSize.x * s.x) / 2f && Mathf.Abs(aLocal.y) <= Mathf.Abs(aSize.y * s.y) / 2f;
		}
	}

	/// Reads the game's Resources folder (beside the program): placeholder prefab files, text files;
	/// all art is missing, so a sprite, texture or clip is a blank asset named after the path.
	public sealed class Resources
	{
		internal static Dictionary<string, GameObject> sTemplates = new Dictionary<string, GameObject>();
		internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type iType)
		{
			string aName = path.Substring(path.LastIndexOf('/') + 1);
			if (iType == typeof(GameObject))
			{
				GameObject aTemplate;
				if (sTemplates.TryGetValue(path, out aTemplate)) return aTemplate;
				string aFile = Path.Combine(Root, path + ".prefab");
				if (!File.Exists(aFile)) return null;
				aTemplate = Engine.BuildTemplate(aName, aFile);
				sTemplates[path] = aTemplate;
				return aTemplate;
			}
			if (iType == typeof(TextAsset)) return Engine.ReadText(path);
			// Any other type gets a new blank asset, so this branch never gives null. Unity
			// returns null when nothing is at the path.
			Object aAsset = (Object)Activator.CreateInstance(iType);
			aAsset.name = aName;
			return aAsset;
		}
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string aDir = Path.Combine(Root, path);
			if (!Directory.Exists(aDir)) return new T[0];
			string aExt = typeof(T) == typeof(GameObject) ? "*.prefab" : "*";
			return Directory.GetFiles(aDir, aExt).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal)
				.Select(n => Load<T>(path + "/" + n)).Where(o => o != null).ToArray();
		}
		/// <summary>
		/// This starts and unloads nothing, unlike Unity.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
