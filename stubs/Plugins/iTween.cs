// Stand-in for the iTween tweening plugin: only the members the game calls. A tween is an iTween
// component on the target object that eases a value over game time (Time.deltaTime) and removes
// itself when done. Written from the game's callers.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInQuad,
		easeOutQuad
	}

	enum Kind
	{
		Move,
		Scale,
		Value
	}

	Kind mKind;
	Hashtable mArgs;
	float mTime;
	float mDelay;
	float mElapsed;
	bool mIsLocal;
	EaseType mEaseType;
	bool mStarted;
	Vector3 mFromVector;
	Vector3 mToVector;
	float mFromValue;
	float mToValue;
	string mOnUpdate;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable aTable = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			aTable[args[i]] = args[i + 1];
		}
		return aTable;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value);
	}

	// Called every frame by the game: moves the scale a step toward the target, the step
	// being the share of "time" that one frame takes.
	public static void ScaleUpdate(GameObject target, Hashtable args)
	{
		Transform aTransform = target.transform;
		Vector3 aTo = Target(aTransform.localScale, args);
		float aTime = GetFloat(args, "time", 1f);
		float aStep = aTime > 0f ? Math.Min(1f, Time.deltaTime / aTime) : 1f;
		aTransform.localScale = aTransform.localScale + (aTo - aTransform.localScale) * aStep;
	}

	static void Launch(GameObject target, Hashtable args, Kind iKind)
	{
		iTween aTween = target.AddComponent<iTween>();
		aTween.mKind = iKind;
		aTween.mArgs = args;
		aTween.mTime = GetFloat(args, "time", 1f);
		aTween.mDelay = GetFloat(args, "delay", 0f);
		aTween.mIsLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		aTween.mEaseType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		aTween.mOnUpdate = args["onupdate"] as string;
	}

	static float GetFloat(Hashtable args, string iKey, float iDefault)
	{
		return args.ContainsKey(iKey) ? Convert.ToSingle(args[iKey]) : iDefault;
	}

	// The axes the arguments name take their values; the others stay where they are.
	static Vector3 Target(Vector3 iFrom, Hashtable args)
	{
		return new Vector3(GetFloat(args, "x", iFrom.x), GetFloat(args, "y", iFrom.y), GetFloat(args, "z", iFrom.z));
	}

	void Begin()
	{
		mStarted = true;
		switch (mKind) {
		case Kind.Move:
			mFromVector = mIsLocal ? transform.localPosition : transform.position;
			mToVector = Target(mFromVector, mArgs);
			break;
		case Kind.Scale:
			mFromVector = transform.localScale;
			mToVector = Target(mFromVector, mArgs);
			break;
		case Kind.Value:
			mFromValue = GetFloat(mArgs, "from", 0f);
			mToValue = GetFloat(mArgs, "to", 0f);
			break;
		}
	}

	void Update()
	{
		if (mDelay > 0f) {
			mDelay -= Time.deltaTime;
			if (mDelay > 0f) {
				return;
			}
		}
		if (!mStarted) {
			Begin();
		}
		mElapsed += Time.deltaTime;
		float aRate = mTime > 0f ? Math.Min(1f, mElapsed / mTime) : 1f;
		Apply(Ease(aRate));
		if (aRate >= 1f) {
			Destroy(this);
		}
	}

	float Ease(float iRate)
	{
		switch (mEaseType) {
		case EaseType.easeInQuad:
			return iRate * iRate;
		case EaseType.easeOutQuad:
			return iRate * (2f - iRate);
		default:
			return iRate;
		}
	}

	void Apply(float iEased)
	{
		switch (mKind) {
		case Kind.Move:
			Vector3 aPosition = mFromVector + (mToVector - mFromVector) * iEased;
			if (mIsLocal) {
				transform.localPosition = aPosition;
			} else {
				transform.position = aPosition;
			}
			break;
		case Kind.Scale:
			transform.localScale = mFromVector + (mToVector - mFromVector) * iEased;
			break;
		case Kind.Value:
			if (mOnUpdate != null) {
				gameObject.SendMessage(mOnUpdate, mFromValue + (mToValue - mFromValue) * iEased, SendMessageOptions.DontRequireReceiver);
			}
			break;
		}
	}
}
