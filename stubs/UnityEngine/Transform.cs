// Stand-in for Unity's Transform: a hierarchy of local positions, rotations and scales.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable<Transform>
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		Vector3 mLocalPosition = Vector3.zero;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = Vector3.one;

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		/// As in Unity, a rotation set, local or world, is normalized (a quaternion of length 0 is kept as given).
		public Quaternion localRotation
		{
			get { return mLocalRotation; }
			set { mLocalRotation = Quaternion.Normalize(value); }
		}
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
		public Vector3 localEulerAngles { get { return mLocalRotation.eulerAngles; } set { mLocalRotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }
		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 iLocal) { return position + rotation * Vector3.Scale(lossyScale, iLocal); }
		public Vector3 InverseTransformPoint(Vector3 iWorld)
		{
			Vector3 aLocal = Quaternion.Inverse(rotation) * (iWorld - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x != 0f ? aLocal.x / s.x : 0f, s.y != 0f ? aLocal.y / s.y : 0f, s.z != 0f ? aLocal.z / s.z : 0f);
		}

		/// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 aPos = position;
				Quaternion aRot = rotation;
				Vector3 aScale = lossyScale;
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
				position = aPos;
				rotation = aRot;
				Vector3 p = value == null ? Vector3.one : value.lossyScale;
				mLocalScale = new Vector3(p.x != 0f ? aScale.x / p.x : 0f, p.y != 0f ? aScale.y / p.y : 0f, p.z != 0f ? aScale.z / p.z : 0f);
			}
		}

		internal void SetParentLocal(Transform iParent)
		{
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = iParent;
			if (iParent != null) iParent.mChildren.Add(this);
		}

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index)
		{
			// Under a placeholder, the children that the scene or prefab held are placeholders too, as with Find.
			while (index >= mChildren.Count && gameObject.mIsPlaceholder) Engine.PlaceholderChild(this, "child" + mChildren.Count);
			return mChildren[index];
		}

		/// A name, or a path of names separated by '/'.
		public Transform Find(string name)
		{
			Transform aNow = this;
			foreach (string aPart in name.Split('/'))
			{
				Transform aNext = null;
				foreach (Transform c in aNow.mChildren) if (c.name == aPart) { aNext = c; break; }
				// Under a placeholder, the child that the scene or prefab held is a placeholder too.
				if (aNext == null && aNow.gameObject.mIsPlaceholder) aNext = Engine.PlaceholderChild(aNow, aPart);
				if (aNext == null) return null;
				aNow = aNext;
			}
			return aNow;
		}
		public Transform FindChild(string name) { return Find(name); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public IEnumerator<Transform> GetEnumerator() { return new List<Transform>(mChildren).GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
