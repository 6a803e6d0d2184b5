// The engine loop of the Unity stand-in: objects, messages, frames, Invoke, coroutines, Destroy,
// Instantiate, scene loading and the placeholders that stand for the missing scene and prefab data.
// The host (stubs/Player, or a test) drives it through the public members below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameSeconds = 1f / 60f;
		/// The assembly holding the game's classes (scenes, prefab classes, placeholders' components).
		public static Assembly GameAssembly;
		/// `Type.field` → value, set on components of that type as they come into being.
		public static Dictionary<string, string> Settings = new Dictionary<string, string>();

		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static string sPendingScene;
		internal static string sSceneName;
		static List<Object> sToDestroy = new List<Object>();
		static List<Coroutine> sCoroutines = new List<Coroutine>();
		static List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> sInvokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
		static Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		static HashSet<int> sSlots = new HashSet<int>();
		static int sFillDepth;
		/// While a prefab's template is built: its root, its value lines, and the object fields that they give by a path.
		static Transform sRoot;
		static List<KeyValuePair<string, string>> sValues = new List<KeyValuePair<string, string>>();
		static List<(Component Owner, FieldInfo Field, string Path)> sPaths = new List<(Component Owner, FieldInfo Field, string Path)>();
		const int Columns = 27, Rows = 46;

		// ---- host ----

		/// Drops every object and all engine state; saves go to iDataPath.
		public static void Reset(string iDataPath)
		{
			foreach (GameObject g in sObjects) { g.mDestroyed = true; foreach (Component c in g.mComponents) c.mDestroyed = true; }
			sObjects.Clear(); sToDestroy.Clear(); sCoroutines.Clear(); sInvokes.Clear(); sSlots.Clear();
			sPendingScene = null; sSceneName = null;
			Time.sFrame = 0; Time.sTime = 0f; Time.timeScale = 1f;
			Input.Reset(); GUI.sPressed = null; Random.Reset(); Resources.sTemplates.Clear();
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			Application.sDataPath = iDataPath;
		}

		/// Loads a scene as Application.LoadLevel does, at once.
		public static void LoadScene(string iName) { sPendingScene = iName; EndOfFrame(); }

		/// <summary>
		/// Unlike Unity, a frame here has no FixedUpdate, physics step or rendering, and OnGUI is
		/// called once rather than once for each GUI event. Start, Update, due Invokes, coroutines,
		/// LateUpdate and OnGUI run in that order, then pending destroys and scene loads happen and
		/// one-frame input is cleared.
		/// </summary>
		public static void Frame()
		{
			Time.sFrame++;
			Time.sTime += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours()) if (!b.mStarted) { b.mStarted = true; CallMessage(b, "Start", null); }
			foreach (MonoBehaviour b in Behaviours()) if (b.mStarted) CallMessage(b, "Update", null);
			InvokePass();
			CoroutinePass();
			foreach (MonoBehaviour b in Behaviours()) if (b.mStarted) CallMessage(b, "LateUpdate", null);
			foreach (MonoBehaviour b in Behaviours()) if (b.mStarted) CallMessage(b, "OnGUI", null);
			EndOfFrame();
			foreach (var f in Input.sFingers.ToArray())
			{
				if (f.Value.mEnded) Input.sFingers.Remove(f.Key);
				f.Value.mBegan = false;
				f.Value.mLast = f.Value.mPosition;
			}
			Input.sKeys.Clear();
			GUI.sPressed = null;
		}

		public static string SceneName { get { return sSceneName; } }

		/// An active object by name or by a path of names (a/b/c).
		public static GameObject Find(string iPath)
		{
			string[] aParts = iPath.Split('/');
			foreach (GameObject g in sObjects.ToArray())
			{
				if (!g.activeInHierarchy || g.name != aParts[aParts.Length - 1]) continue;
				Transform t = g.transform;
				bool aOk = true;
				for (int i = aParts.Length - 2; i >= 0 && aOk; i--) { t = t.parent; aOk = t != null && t.name == aParts[i]; }
				if (aOk) return g;
			}
			return null;
		}

		/// Where an object stands on the screen, seen by the main camera.
		public static Vector2 ScreenPoint(GameObject iObject)
		{
			Camera c = Camera.main;
			Vector3 p = iObject.transform.position;
			BoxCollider b = iObject.GetComponent<BoxCollider>();
			if (b != null) p = iObject.transform.TransformPoint(b.center);
			return c != null ? (Vector2)c.WorldToScreenPoint(p) : new Vector2(Screen.width / 2f, Screen.height / 2f);
		}

		public static void FingerDown(int iFinger, Vector2 iScreen)
		{
			Input.Finger f = new Input.Finger { mPosition = iScreen, mLast = iScreen, mDown = true, mBegan = true };
			Input.sFingers[iFinger] = f;
			if (iFinger == 0) Input.sMouse = iScreen;
		}
		public static void FingerMove(int iFinger, Vector2 iScreen)
		{
			Input.Finger f;
			if (!Input.sFingers.TryGetValue(iFinger, out f)) return;
			f.mPosition = iScreen;
			if (iFinger == 0) Input.sMouse = iScreen;
		}
		public static void FingerUp(int iFinger)
		{
			Input.Finger f;
			if (Input.sFingers.TryGetValue(iFinger, out f)) { f.mDown = false; f.mEnded = true; }
		}
		public static Vector2? FingerPosition(int iFinger)
		{
			Input.Finger f;
			return Input.sFingers.TryGetValue(iFinger, out f) ? f.mPosition : (Vector2?)null;
		}
		public static void Tilt(Vector3 iAcceleration)
		{
			Input.sAcceleration = iAcceleration;
			// Unlike a phone, whose gyroscope reads apart from its accelerometer, the attitude
			// here is derived from the tilt: it is the rotation that turns (0, 0, -1) onto the
			// given acceleration.
			Input.gyro.attitude = Quaternion.FromToRotation(new Vector3(0f, 0f, -1f), iAcceleration);
		}
		public static void Key(KeyCode iKey) { Input.sKeys.Add(iKey); }
		public static void Gui(string iLabel) { GUI.sPressed = iLabel; }

		/// A contact between two objects: each hears OnCollisionEnter and OnTriggerEnter (or OnTriggerExit) of the other.
		public static void Contact(GameObject iA, GameObject iB, bool iExit)
		{
			foreach (var p in new[] { new[] { iA, iB }, new[] { iB, iA } })
			{
				// Unlike Unity, which picks the collision or the trigger message by the colliders'
				// isTrigger and needs a Rigidbody, OnCollisionEnter goes out on every contact
				// here, and the trigger message whenever the other object has a Collider. An exit
				// sends OnTriggerExit alone, never OnCollisionExit.
				if (!iExit) p[0].SendMessage("OnCollisionEnter", new Collision { mGameObject = p[1] }, SendMessageOptions.DontRequireReceiver);
				Collider aOther = p[1].GetComponent<Collider>();
				if (aOther != null) p[0].SendMessage(iExit ? "OnTriggerExit" : "OnTriggerEnter", aOther, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// The active tree under iRoot (or every root): names, positions, sprites, alpha and text.
		public static string Describe(GameObject iRoot)
		{
			StringBuilder aText = new StringBuilder();
			IEnumerable<GameObject> aRoots = iRoot != null ? new[] { iRoot } : sObjects.Where(g => g.transform.parent == null && g.activeSelf);
			foreach (GameObject g in aRoots.ToArray()) Describe(g, 0, aText);
			return aText.ToString().TrimEnd('\n');
		}
		static void Describe(GameObject g, int iDepth, StringBuilder oText)
		{
			Vector3 p = g.transform.position;
			oText.Append(new string(' ', iDepth * 2)).Append(g.name).AppendFormat(" ({0:F2}, {1:F2})", p.x, p.y);
			if (g.transform.localScale != Vector3.one) oText.Append(" scale=").Append(g.transform.localScale);
			foreach (Component c in g.mComponents)
			{
				SpriteRenderer s = c as SpriteRenderer;
				if (s != null) oText.Append(" sprite=").Append(s.sprite != null ? s.sprite.name : "none").AppendFormat(" alpha={0:F2}", s.color.a).Append(s.enabled ? "" : " hidden");
				TextMesh t = c as TextMesh;
				if (t != null) oText.Append(" text=\"").Append(t.text).Append('"');
			}
			oText.Append('\n');
			foreach (Transform c in g.transform.mChildren.ToArray()) if (c.gameObject.activeSelf) Describe(c.gameObject, iDepth + 1, oText);
		}

		// ---- objects ----

		internal static void Print(string iLine) { Console.Out.WriteLine(iLine); Console.Out.Flush(); }

		internal static void Register(GameObject g) { sObjects.Add(g); }

		internal static void Keep(Object iTarget)
		{
			GameObject g = iTarget is Component ? ((Component)iTarget).gameObject : iTarget as GameObject;
			if (g == null) return;
			Transform t = g.transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.mKept = true;
		}

		internal static IEnumerable<GameObject> Tree(GameObject iRoot, bool iIncludeInactive)
		{
			if (!iIncludeInactive && !iRoot.activeInHierarchy) yield break;
			yield return iRoot;
			foreach (Transform c in iRoot.transform.mChildren.ToArray())
				foreach (GameObject g in Tree(c.gameObject, iIncludeInactive)) yield return g;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> aList = new List<MonoBehaviour>();
			foreach (GameObject g in sObjects.ToArray())
			{
				if (g.mDestroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.mComponents.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.mEnabled && b.mAwoken && !b.mDestroyed) aList.Add(b);
				}
			}
			return aList;
		}

		internal static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject g in sObjects)
			{
				if (g.mDestroyed || !g.activeInHierarchy) continue;
				if (g is T) return (T)(Object)g;
				foreach (Component c in g.mComponents) if (c is T && !c.mDestroyed) return (T)(Object)c;
			}
			return null;
		}

		internal static Component AddComponent(GameObject g, Type iType)
		{
			if (iType.IsAbstract) { Debug.LogError("Cannot add component of abstract type " + iType.Name); return null; }
			foreach (RequireComponent r in iType.GetCustomAttributes(typeof(RequireComponent), true))
				if (g.GetComponent(r.m_Type0) == null || g.mIsPlaceholder && !g.mComponents.Any(c => r.m_Type0.IsInstanceOfType(c))) AddComponent(g, r.m_Type0);
			Component aComp = (Component)Activator.CreateInstance(iType);
			aComp.mGameObject = g;
			g.mComponents.Add(aComp);
			ApplySettings(aComp);
			Fill(aComp);
			if (!g.mIsAsset && g.activeInHierarchy) Awake(aComp);
			return aComp;
		}

		internal static Component AddPlaceholderComponent(GameObject g, Type iType)
		{
			if (iType == typeof(Collider)) iType = typeof(BoxCollider);
			if (iType == typeof(Renderer)) iType = typeof(SpriteRenderer);
			if (iType.IsAbstract || iType.IsInterface) return null;
			Component aNew = AddComponent(g, iType);
			// The renderer that the prefab held had its art: blank here, as all art is.
			if (aNew is SpriteRenderer) ((SpriteRenderer)aNew).sprite = new Sprite { name = g.name };
			// The prefab held it from the start, so it has started already.
			MonoBehaviour b = aNew as MonoBehaviour;
			if (b != null && b.mAwoken && !b.mStarted && !b.mDestroyed) { b.mStarted = true; CallMessage(b, "Start", null); }
			return aNew;
		}

		static void Awake(Component c)
		{
			if (c.mAwoken) return;
			c.mAwoken = true;
			if (c is MonoBehaviour) CallMessage(c, "Awake", null);
			Behaviour b = c as Behaviour;
			if (!c.mDestroyed && c.gameObject.activeInHierarchy && (b == null || b.mEnabled)) Enable(c);
		}

		static void Enable(Component c)
		{
			if (c.mEnabledCalled) return;
			c.mEnabledCalled = true;
			if (c is MonoBehaviour) CallMessage(c, "OnEnable", null);
		}

		static void Disable(Component c)
		{
			if (!c.mEnabledCalled) return;
			c.mEnabledCalled = false;
			if (c is MonoBehaviour) CallMessage(c, "OnDisable", null);
		}

		internal static void ActiveChanged(GameObject iRoot, bool iNowActive)
		{
			if (iRoot.mIsAsset) return;
			foreach (GameObject g in Tree(iRoot, true).ToArray())
			{
				if (g != iRoot && !g.mActiveSelf) continue;
				if (g.activeInHierarchy != iNowActive) continue;
				foreach (Component c in g.mComponents.ToArray())
				{
					if (iNowActive)
					{
						if (!c.mAwoken) Awake(c);
						else if (!(c is Behaviour) || ((Behaviour)c).mEnabled) Enable(c);
					}
					else
					{
						Disable(c);
						sCoroutines.RemoveAll(co => co.mOwner == c);
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.mGameObject == null || b.mGameObject.mIsAsset || !b.mAwoken || !b.gameObject.activeInHierarchy) return;
			if (b.mEnabled) Enable(b); else Disable(b);
		}

		internal static void Destroy(Object iObject)
		{
			if (iObject != null && !sToDestroy.Contains(iObject)) sToDestroy.Add(iObject);
		}

		static void DestroyNow(Object iObject)
		{
			if (iObject.mDestroyed) return;
			GameObject aGo = iObject as GameObject;
			if (aGo == null)
			{
				Component c = iObject as Component;
				// Unity refuses to destroy a Transform and logs an error. Here a Transform is only
				// marked destroyed and stays on its object, and an Object that is neither a
				// GameObject nor a Component is likewise only marked.
				if (c == null || c is Transform) { iObject.mDestroyed = true; return; }
				Disable(c);
				if (c.mAwoken && c is MonoBehaviour) CallMessage(c, "OnDestroy", null);
				c.mDestroyed = true;
				c.gameObject.mComponents.Remove(c);
				Forget(c);
				return;
			}
			List<GameObject> aTree = Tree(aGo, true).ToList();
			foreach (GameObject g in aTree)
				foreach (Component c in g.mComponents.ToArray()) if (g.activeInHierarchy) Disable(c);
			foreach (GameObject g in aTree)
				foreach (Component c in g.mComponents.ToArray()) if (c.mAwoken && c is MonoBehaviour) CallMessage(c, "OnDestroy", null);
			foreach (GameObject g in aTree)
			{
				g.mDestroyed = true;
				foreach (Component c in g.mComponents) { c.mDestroyed = true; Forget(c); }
				sObjects.Remove(g);
				if (g.mSlot >= 0) sSlots.Remove(g.mSlot);
			}
			if (aGo.transform.mParent != null) aGo.transform.mParent.mChildren.Remove(aGo.transform);
		}

		static void Forget(Component c)
		{
			sCoroutines.RemoveAll(co => co.mOwner == c);
			sInvokes.RemoveAll(i => i.Key == c);
		}

		static void EndOfFrame()
		{
			while (sToDestroy.Count > 0)
			{
				Object o = sToDestroy[0];
				sToDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (sPendingScene == null) return;
			string aName = sPendingScene;
			sPendingScene = null;
			Type aType = FindGameType(aName);
			// A scene here is not scene data but a game MonoBehaviour class of that name, added to
			// a new SceneCtrl object beside a new Main Camera. A name with no such class logs
			// Unity's build-settings error and leaves the current scene's objects as they were.
			if (aType == null || !typeof(MonoBehaviour).IsAssignableFrom(aType))
			{
				Debug.LogError("Scene '" + aName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject g in sObjects.ToArray()) if (g.transform.parent == null && !g.mKept) DestroyNow(g);
			sCoroutines.RemoveAll(co => co.mOwner.mDestroyed);
			sSceneName = aName;
			Print("[scene] " + aName);
			GameObject aCamera = new GameObject("Main Camera");
			aCamera.transform.position = new Vector3(0f, 0f, -10f);
			aCamera.AddComponent<Camera>();
			new GameObject("SceneCtrl").AddComponent(aType);
			// The parts that the scene held, a class a line in its placeholder file: beside SceneCtrl, or on
			// the object that a path of the scene's objects names (a/b/Class).
			string aFile = Path.Combine(Resources.Root, "Scenes", aName + ".scene");
			foreach (string aLine in File.Exists(aFile) ? File.ReadAllLines(aFile) : new string[0])
			{
				string aPath = aLine.Trim();
				int aSlash = aPath.LastIndexOf('/');
				Type aPart = FindGameType(aPath.Substring(aSlash + 1));
				GameObject aOn = aSlash < 0 ? new GameObject(aPart.Name) : Find(aPath.Substring(0, aSlash));
				if (aOn != null && aOn.GetComponent(aPart) == null) aOn.AddComponent(aPart);
			}
		}

		internal static Type FindGameType(string iName)
		{
			IEnumerable<Assembly> aAssemblies = GameAssembly != null ? new[] { GameAssembly } : AppDomain.CurrentDomain.GetAssemblies();
			foreach (Assembly a in aAssemblies)
			{
				Type t = a.GetTypes().FirstOrDefault(x => x.Name == iName && typeof(Component).IsAssignableFrom(x));
				if (t != null) return t;
			}
			return null;
		}

		// ---- messages ----

		static MethodInfo FindMethod(Type iType, string iName)
		{
			string aKey = iType.FullName + ":" + iName;
			MethodInfo m;
			if (sMethods.TryGetValue(aKey, out m)) return m;
			for (Type t = iType; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == iName && x.GetParameters().Length <= 1 && !x.IsGenericMethod)
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			sMethods[aKey] = m;
			return m;
		}

		/// Calls a message by name; a method that returns IEnumerator runs as a coroutine.
		internal static bool CallMessage(Component c, string iName, object iArg)
		{
			MethodInfo m = FindMethod(c.GetType(), iName);
			if (m == null) return false;
			object aResult = Invoke(c, m, iArg);
			if (aResult is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)aResult);
			return true;
		}

		internal static object CallMethod(Component c, string iName, object iArg)
		{
			MethodInfo m = FindMethod(c.GetType(), iName);
			return m == null ? null : Invoke(c, m, iArg);
		}

		static object Invoke(Component c, MethodInfo m, object iArg)
		{
			ParameterInfo[] aParams = m.GetParameters();
			object[] aArgs = aParams.Length == 0 ? null : new[] { Convert(iArg, aParams[0].ParameterType) };
			try { return m.Invoke(c, aArgs); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			catch (ArgumentException e) { Report(e); }
			return null;
		}

		static object Convert(object iArg, Type iType)
		{
			if (iArg == null || iType.IsInstanceOfType(iArg)) return iArg;
			try { return System.Convert.ChangeType(iArg, iType); } catch { return iType.IsValueType ? Activator.CreateInstance(iType) : null; }
		}

		/// An exception in a script is logged and the frame goes on, as in Unity.
		static void Report(Exception e)
		{
			string aWhere = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Contains(" in ") || l.Contains(" at ")) ?? "";
			Print("[exception] " + e.GetType().Name + ": " + e.Message + " " + aWhere.Trim());
		}

		internal static void AddInvoke(MonoBehaviour b, string iName, float iDelay)
		{
			sInvokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(b, new KeyValuePair<string, float>(iName, Time.time + iDelay)));
		}

		internal static void CancelInvoke(MonoBehaviour b, string iName)
		{
			sInvokes.RemoveAll(i => i.Key == b && i.Value.Key == iName);
		}

		static void InvokePass()
		{
			foreach (var i in sInvokes.ToArray())
			{
				if (i.Key.mDestroyed) { sInvokes.Remove(i); continue; }
				if (Time.time + 1e-4f < i.Value.Value) continue;
				sInvokes.Remove(i);
				CallMessage(i.Key, i.Value.Key, null);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour iOwner, IEnumerator iRoutine)
		{
			Coroutine co = new Coroutine { mOwner = iOwner };
			if (iRoutine == null) { co.mDone = true; return co; }
			co.mStack.Push(iRoutine);
			sCoroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (true)
			{
				if (co.mStack.Count == 0) { co.mDone = true; sCoroutines.Remove(co); return; }
				IEnumerator aTop = co.mStack.Peek();
				bool aMore;
				try { aMore = aTop.MoveNext(); }
				catch (Exception e) { Report(e); co.mDone = true; sCoroutines.Remove(co); return; }
				if (!aMore) { co.mStack.Pop(); continue; }
				object y = aTop.Current;
				if (y is IEnumerator) { co.mStack.Push((IEnumerator)y); continue; }
				co.mWait = y;
				co.mWaitFrame = Time.frameCount;
				if (y is WaitForSeconds) co.mWaitUntil = Time.time + ((WaitForSeconds)y).mSeconds;
				return;
			}
		}

		static void CoroutinePass()
		{
			foreach (Coroutine co in sCoroutines.ToArray())
			{
				if (co.mDone || !sCoroutines.Contains(co)) continue;
				if (co.mOwner.mDestroyed || !co.mOwner.gameObject.activeInHierarchy) { sCoroutines.Remove(co); co.mDone = true; continue; }
				object y = co.mWait;
				// Unity resumes a coroutine that yields a WWW only once the download ends, and one
				// that yields WaitForEndOfFrame in the same frame. Here any yield other than a
				// Coroutine or WaitForSeconds, null included, resumes on the next frame, and WWW's
				// members wait for the transfer when they are read.
				bool aReady = y is Coroutine ? ((Coroutine)y).mDone
					: y is WaitForSeconds ? Time.time + 1e-4f >= co.mWaitUntil
					: Time.frameCount > co.mWaitFrame;
				if (aReady) Step(co);
			}
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object iOriginal)
		{
			GameObject aSource = iOriginal is Component ? ((Component)iOriginal).gameObject : (GameObject)iOriginal;
			Dictionary<Object, Object> aMap = new Dictionary<Object, Object>();
			GameObject aCopy = CopyTree(aSource, null, aMap);
			aCopy.name = aSource.name + "(Clone)";
			foreach (var p in aMap) if (p.Key is Component && !(p.Key is Transform)) CopyFields((Component)p.Key, (Component)p.Value, aMap);
			foreach (GameObject g in Tree(aCopy, false).ToArray())
				foreach (Component c in g.mComponents.ToArray()) if (!c.mDestroyed && g.activeInHierarchy) Awake(c);
			return aMap[iOriginal];
		}

		static GameObject CopyTree(GameObject iSource, Transform iParent, Dictionary<Object, Object> oMap)
		{
			GameObject g = new GameObject(iSource.name, false);
			g.mActiveSelf = iSource.mActiveSelf;
			g.layer = iSource.layer;
			g.mIsPlaceholder = iSource.mIsPlaceholder;
			oMap[iSource] = g;
			oMap[iSource.transform] = g.transform;
			if (iParent != null) g.transform.SetParentLocal(iParent);
			g.transform.localPosition = iParent != null ? iSource.transform.localPosition : iSource.transform.position;
			g.transform.localRotation = iParent != null ? iSource.transform.localRotation : iSource.transform.rotation;
			g.transform.localScale = iSource.transform.localScale;
			// A copy of a placeholder in the scene takes a point of its own too, as do a copied prefab's placeholders.
			if (g.mIsPlaceholder && iSource.mSlot != -1 && (iParent != null || !iSource.mIsAsset)) PlaceInSlot(g);
			foreach (Component c in iSource.mComponents)
			{
				if (c is Transform || c.mDestroyed) continue;
				Component aNew = (Component)Activator.CreateInstance(c.GetType());
				aNew.mGameObject = g;
				g.mComponents.Add(aNew);
				oMap[c] = aNew;
			}
			foreach (Transform t in iSource.transform.mChildren) CopyTree(t.gameObject, g.transform, oMap);
			return g;
		}

		static IEnumerable<FieldInfo> Fields(Type iType)
		{
			for (Type t = iType; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static bool IsSerialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
		}

		static void CopyFields(Component iFrom, Component iTo, Dictionary<Object, Object> iMap)
		{
			bool aEngine = iFrom.GetType().Assembly == typeof(Object).Assembly;
			foreach (FieldInfo f in Fields(iFrom.GetType()))
			{
				if (f.DeclaringType == typeof(Behaviour)) { f.SetValue(iTo, f.GetValue(iFrom)); continue; }
				if (!aEngine && !IsSerialized(f)) continue;
				f.SetValue(iTo, Remap(f.GetValue(iFrom), iMap));
			}
		}

		static object Remap(object iValue, Dictionary<Object, Object> iMap)
		{
			Object o = iValue as Object;
			if (o != null) { Object m; return iMap.TryGetValue(o, out m) ? m : o; }
			Array a = iValue as Array;
			if (a != null)
			{
				Array aNew = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) aNew.SetValue(Remap(a.GetValue(i), iMap), i);
				return aNew;
			}
			if (iValue != null && IsSerializableClass(iValue.GetType()))
			{
				object aNew = Activator.CreateInstance(iValue.GetType());
				foreach (FieldInfo f in Fields(iValue.GetType())) if (IsSerialized(f)) f.SetValue(aNew, Remap(f.GetValue(iValue), iMap));
				return aNew;
			}
			IList l = iValue as IList;
			if (l != null && iValue.GetType().IsGenericType)
			{
				IList aNew = (IList)Activator.CreateInstance(iValue.GetType());
				foreach (object x in l) aNew.Add(Remap(x, iMap));
				return aNew;
			}
			return iValue;
		}

		// ---- placeholders ----

		internal static GameObject BuildTemplate(string iClass, string iFile)
		{
			string[] aLines = File.ReadAllLines(iFile).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
			// The prefab's serialized values, `Type.field=value` a line, go to its components of Type as they come into being.
			Func<string, bool> aIsValue = l => l.IndexOf(' ') < 0 && l.Contains('=');
			sValues = aLines.Where(aIsValue).Select(Pair).ToList();
			GameObject g = new GameObject(iClass, true);
			sRoot = g.transform;
			try
			{
				Type t = FindGameType(iClass);
				if (t != null) g.AddComponent(t);
				else Debug.LogWarning("No class " + iClass + " for prefab " + iClass);
				// The parts that the prefab held and its root names in no field: a class a line in its file,
				// under the named path of placeholders when the line gives one (a/b/Class), with a value
				// of its own when one follows (a/b/Class field=value).
				foreach (string aLine in aLines.Where(l => !aIsValue(l)))
				{
					string[] aPart = aLine.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
					string aName = aPart[0];
					int aSlash = aName.LastIndexOf('/');
					Transform aParent = aSlash < 0 ? g.transform : g.transform.Find(aName.Substring(0, aSlash));
					Type aType = aParent != null ? FindGameType(aName.Substring(aSlash + 1)) : null;
					if (aType == null) { Debug.LogWarning("No class " + aName + " for a part of prefab " + iClass); continue; }
					if (aPart.Length > 1) sValues.Add(Pair(aType.Name + "." + aPart[1]));
					Placeholder(aParent, aType, aType.Name);
					if (aPart.Length > 1) sValues.RemoveAt(sValues.Count - 1);
				}
				// An object field's value is a path of names inside the prefab: the object there, or its component of the field's type.
				foreach (var p in sPaths)
				{
					Transform aAt = g.transform.Find(p.Path);
					Type ft = p.Field.FieldType;
					if (aAt == null) Debug.LogWarning("No " + p.Path + " in prefab " + iClass);
					else p.Field.SetValue(p.Owner, ft == typeof(GameObject) ? aAt.gameObject : ft == typeof(Transform) ? aAt : (object)aAt.gameObject.GetComponent(ft));
				}
			}
			finally { sValues.Clear(); sPaths.Clear(); sRoot = null; }
			return g;
		}

		static KeyValuePair<string, string> Pair(string iLine)
		{
			string[] aPair = iLine.Split(new[] { '=' }, 2);
			return new KeyValuePair<string, string>(aPair[0].Trim(), aPair.Length > 1 ? aPair[1].Trim() : "true");
		}

		internal static TextAsset ReadText(string iPath)
		{
			string aDir = Path.GetDirectoryName(Path.Combine(Resources.Root, iPath));
			string aName = Path.GetFileName(iPath);
			if (!Directory.Exists(aDir)) return null;
			string aFile = Directory.GetFiles(aDir, aName + ".*").OrderBy(x => x, StringComparer.Ordinal).FirstOrDefault();
			if (aFile == null) return null;
			TextAsset aText = new TextAsset();
			aText.name = aName;
			aText.mBytes = File.ReadAllBytes(aFile);
			aText.mText = Encoding.UTF8.GetString(aText.mBytes).TrimStart('\uFEFF');
			return aText;
		}

		static bool IsGameType(Type t) { return GameAssembly != null ? t.Assembly == GameAssembly : t.Assembly != typeof(Object).Assembly; }

		static void ApplySettings(Component c)
		{
			foreach (var s in Settings.Concat(sValues).ToArray())
			{
				int aDot = s.Key.LastIndexOf('.');
				if (aDot < 0) continue;
				string aType = s.Key.Substring(0, aDot), aField = s.Key.Substring(aDot + 1);
				bool aMatch = false;
				for (Type t = c.GetType(); t != null && !aMatch; t = t.BaseType) aMatch = t.Name == aType;
				if (!aMatch) continue;
				FieldInfo f = Fields(c.GetType()).FirstOrDefault(x => x.Name == aField);
				if (f == null && aField == "position" && sRoot != null)
				{
					// Where the prefab put the part: it keeps that point instead of a placeholder's.
					float[] p = (float[])Value(typeof(float[]), s.Value);
					c.transform.localPosition = new Vector3(p[0], p[1], 0f);
					sSlots.Remove(c.gameObject.mSlot);
					c.gameObject.mSlot = -1;
				}
				if (f == null) continue;
				if (!typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(c, Value(f.FieldType, s.Value));
				else if (sRoot != null) sPaths.Add((c, f, s.Value));
			}
		}

		/// A setting's value: a scalar, a comma list for an array (or List) of values, or a count for an array (or
		/// List) of objects (engine objects or instances of a [Serializable] class).
		internal static object Value(Type iType, string iText)
		{
			if (iType.IsGenericType && iType.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(iType, Value(iType.GetGenericArguments()[0].MakeArrayType(), iText));
			if (!iType.IsArray) return iType.IsEnum ? Enum.Parse(iType, iText) : System.Convert.ChangeType(iText, iType, System.Globalization.CultureInfo.InvariantCulture);
			Type e = iType.GetElementType();
			if (typeof(Object).IsAssignableFrom(e) || IsSerializableClass(e)) return Array.CreateInstance(e, int.Parse(iText));
			string[] aItems = iText.Split(',');
			Array a = Array.CreateInstance(e, aItems.Length);
			for (int i = 0; i < aItems.Length; i++) a.SetValue(Value(e, aItems[i].Trim()), i);
			return a;
		}

		/// Fills what the scene or prefab would have held: each serialized field of an engine type that
		/// the code leaves null gets a placeholder named after the field.
		static void Fill(Component c)
		{
			// Unity leaves a reference that the scene did not set as null. Here Fill gives each
			// public or [SerializeField] engine-object field of a game component a placeholder
			// instead. It stops past six levels of nesting, so that placeholders whose components
			// get placeholders of their own come to an end.
			if (!IsGameType(c.GetType()) || sFillDepth > 6) return;
			sFillDepth++;
			try { FillFields(c, c, ""); }
			finally { sFillDepth--; }
		}

		/// The fields of iTarget: the component itself, or an instance of a [Serializable] class it holds
		/// (as Unity's serializer does, such an instance is never null, in a field or an array's slot).
		static void FillFields(Component c, object iTarget, string iPrefix)
		{
			foreach (FieldInfo f in Fields(iTarget.GetType()).ToArray())
			{
				if (!IsSerialized(f) || f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
				if (iTarget == c && sPaths.Any(p => p.Owner == c && p.Field == f)) continue;
				bool aHidden = f.IsDefined(typeof(HideInInspector), true);
				Type ft = f.FieldType;
				object v = f.GetValue(iTarget);
				string aName = iPrefix + f.Name;
				if (ft == typeof(string)) { if (v == null) f.SetValue(iTarget, ""); }
				else if (typeof(Object).IsAssignableFrom(ft)) { if (v == null && !aHidden) f.SetValue(iTarget, Placeholder(c, ft, aName)); }
				else if (ft.IsArray && ft.GetArrayRank() == 1)
				{
					Type e = ft.GetElementType();
					bool aObjects = typeof(Object).IsAssignableFrom(e) && !aHidden;
					Array a = (Array)v;
					// Unity's serializer would give an empty array. Here a null array of engine
					// objects not marked HideInInspector gets five slots, and each is then filled
					// with a placeholder named after the field and index, as field[2]. A null
					// array of any other type starts empty.
					if (a == null) { a = Array.CreateInstance(e, aObjects ? 5 : 0); f.SetValue(iTarget, a); }
					for (int i = 0; i < a.Length; i++)
					{
						if (aObjects && a.GetValue(i) == null) a.SetValue(Placeholder(c, e, aName + "[" + i + "]"), i);
						else if (IsSerializableClass(e)) a.SetValue(FillInstance(c, a.GetValue(i) ?? Activator.CreateInstance(e), aName + "[" + i + "]."), i);
					}
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
				{
					// As an array: a list the prefab sized (a count in its file) gets placeholders in its null slots.
					IList l = (IList)(v ?? Activator.CreateInstance(ft));
					f.SetValue(iTarget, l);
					Type e = ft.GetGenericArguments()[0];
					if (typeof(Object).IsAssignableFrom(e) && !aHidden) for (int i = 0; i < l.Count; i++) if (l[i] == null) l[i] = Placeholder(c, e, aName + "[" + i + "]");
				}
				else if (IsSerializableClass(ft)) f.SetValue(iTarget, FillInstance(c, v ?? Activator.CreateInstance(ft), aName + "."));
			}
		}

		static object FillInstance(Component c, object iValue, string iPrefix)
		{
			if (sFillDepth <= 6) { sFillDepth++; try { FillFields(c, iValue, iPrefix); } finally { sFillDepth--; } }
			return iValue;
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && IsGameType(t) && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t);
		}

		static Object Placeholder(Component iOwner, Type iType, string iName)
		{
			// A TextAsset field gets no blank asset. It gets the text file under the resources
			// root named after the owner's class, whatever the field's name, or null when there is
			// no such file.
			if (iType == typeof(TextAsset)) return ReadText(iOwner.GetType().Name);
			if (!typeof(GameObject).IsAssignableFrom(iType) && !typeof(Component).IsAssignableFrom(iType))
			{
				if (iType.IsAbstract || iType.GetConstructor(Type.EmptyTypes) == null) return null;
				Object aAsset = (Object)Activator.CreateInstance(iType);
				aAsset.name = iName;
				return aAsset;
			}
			Type aComp = iType == typeof(GameObject) || iType == typeof(Transform) ? null : iType;
			if (aComp == typeof(Collider)) aComp = typeof(BoxCollider);
			if (aComp == typeof(Renderer)) aComp = typeof(SpriteRenderer);
			// A prefab's field of a game class mostly points back at that class's object above it: the nearest one on the parent chain.
			if (aComp != null && IsGameType(aComp))
				for (Transform t = iOwner.transform.parent; t != null; t = t.parent)
					foreach (Component c in t.gameObject.mComponents) if (aComp.IsInstanceOfType(c) && !c.mDestroyed) return c;
			if (aComp != null && (aComp.IsAbstract || (IsGameType(aComp) && sFillDepth > 5))) return null;
			GameObject g = new GameObject(iName, iOwner.gameObject.mIsAsset);
			g.mIsPlaceholder = true;
			g.layer = iOwner.gameObject.layer;
			g.transform.SetParentLocal(iOwner.transform);
			if (aComp == typeof(Camera)) g.transform.position = new Vector3(0f, 0f, -10f);
			else
			{
				// A prefab's placeholders take their points when the prefab is copied into the scene.
				if (g.mIsAsset) g.mSlot = -2; else PlaceInSlot(g);
				// Unity gives a new object no collider. Here every placeholder that is neither a
				// collider nor a camera carries a 0.16-unit BoxCollider, so that a tap at its
				// point hits it.
				if (aComp == null || !typeof(Collider).IsAssignableFrom(aComp)) g.AddComponent<BoxCollider>().size = new Vector3(0.16f, 0.16f, 0.16f);
			}
			if (aComp == null) return iType == typeof(GameObject) ? (Object)g : g.transform;
			Component aNew = AddComponent(g, aComp);
			if (aNew is BoxCollider) ((BoxCollider)aNew).size = new Vector3(0.16f, 0.16f, 0.16f);
			return aNew;
		}

		/// A child that a placeholder's scene or prefab data held and the code finds by name.
		internal static Transform PlaceholderChild(Transform iParent, string iName)
		{
			GameObject g = new GameObject(iName, iParent.gameObject.mIsAsset);
			g.mIsPlaceholder = true;
			g.layer = iParent.gameObject.layer;
			g.transform.SetParentLocal(iParent);
			if (g.mIsAsset) g.mSlot = -2; else PlaceInSlot(g);
			g.AddComponent<BoxCollider>().size = new Vector3(0.16f, 0.16f, 0.16f);
			return g.transform;
		}

		/// Each placeholder stands at a point of its own on a grid over the screen, so a tap on it hits it alone.
		static void PlaceInSlot(GameObject g)
		{
			int i = 0;
			while (sSlots.Contains(i)) i++;
			sSlots.Add(i);
			g.mSlot = i;
			int aCell = i % (Columns * Rows);
			// The placeholder stands here rather than where the scene or prefab would have put it.
			// Slot i takes cell i modulo 27 × 46 = 1242 on a grid with 0.2 units between cells,
			// starting at (-2.6, 4.5). For example, slot 30 is column 3, row 1, at (-2.0, 4.3),
			// and slot 1242 shares slot 0's point.
			g.transform.position = new Vector3(-2.6f + (aCell % Columns) * 0.2f, 4.5f - (aCell / Columns) * 0.2f, 0f);
		}
	}
}
