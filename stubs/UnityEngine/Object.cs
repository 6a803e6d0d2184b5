// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour: objects keep their
// state in memory; the engine loop (Engine.cs) calls their messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target) { Engine.Keep(target); }
		public static T FindObjectOfType<T>() where T : Object { return Engine.FindObjectOfType<T>(); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }
		public static bool operator ==(Object x, Object y)
		{
			bool ax = Alive(x), ay = Alive(y);
			if (!ax || !ay) return ax == ay;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return Alive(exists); }
		/// <summary>
		/// Equals here compares references only, so a destroyed object never equals null, unlike
		/// Unity, where Equals follows the same destroyed-equals-null rule as the == operator.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object
	{
		internal bool mActiveSelf = true;
		internal Transform mTransform;
		internal List<Component> mComponents = new List<Component>();
		internal bool mIsAsset;
		internal bool mIsPlaceholder;
		internal bool mKept;
		internal int mSlot = -1;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string iName, bool iAsset)
		{
			name = iName;
			mIsAsset = iAsset;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (!iAsset) Engine.Register(this);
		}

		/// <summary>
		/// The layer accepts any int in this stub, unlike Unity, which logs an error for a value
		/// outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return mActiveSelf && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			bool aWas = activeInHierarchy;
			mActiveSelf = value;
			if (aWas != activeInHierarchy) Engine.ActiveChanged(this, !aWas);
		}

		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }
		public Component AddComponent(Type iType) { return Engine.AddComponent(this, iType); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type iType)
		{
			foreach (Component c in mComponents) if (iType.IsInstanceOfType(c) && !c.mDestroyed) return c;
			// A placeholder stands for scene or prefab data: it holds whatever component is asked of it.
			if (mIsPlaceholder && typeof(Component).IsAssignableFrom(iType)) return Engine.AddPlaceholderComponent(this, iType);
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool aFound = false;
			foreach (Component c in mComponents.ToArray())
			{
				if (c is MonoBehaviour && Engine.CallMessage(c, methodName, value)) aFound = true;
			}
			if (!aFound && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;
		internal bool mStarted;
		internal bool mEnabledCalled;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.mTransform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>()
		{
			foreach (GameObject g in Engine.Tree(mGameObject, false))
				foreach (Component c in g.mComponents) if (c is T) return (T)(object)c;
			return default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> aList = new List<T>();
			foreach (GameObject g in Engine.Tree(mGameObject, includeInactive))
				foreach (Component c in g.mComponents) if (c is T) aList.Add((T)(object)c);
			return aList.ToArray();
		}
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set { if (mEnabled == value) return; mEnabled = value; Engine.EnabledChanged(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			object aResult = Engine.CallMethod(this, methodName, null);
			return aResult is IEnumerator ? Engine.StartCoroutine(this, (IEnumerator)aResult) : null;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal object mWait;
		internal int mWaitFrame;
		internal float mWaitUntil;
		internal bool mDone;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	/// <summary>
	/// This stub's AsyncOperation has no members, unlike Unity's, which reports isDone and
	/// progress.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Only one required type can be given in this stub, unlike Unity, whose RequireComponent
		/// also takes two or three types in one attribute.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
