/*
 * Starts a looping sound, orders the child objects by name and lays them out in a row, then
 * scrolls that row sideways every frame by _speed. A child that leaves the camera view is moved to
 * the far end of the row, beside its neighbour in name order, so the row loops like a conveyor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class St060RotateTable : MonoBehaviour 
{
	// Local value *****************************************************
	public float _speed = -0.02f;
	public int _startIndex = 0;
	public float _space = 1.5f;

	Transform[] mChildren;

	// unity method ****************************************************
	void Start()
	{
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(41, true);

		// 並び替え

		List<Transform> sortList = new List<Transform>();
		mChildren = new Transform[transform.childCount];

		for (var i = 0; i < transform.childCount; ++i)
		{
			sortList.Add(transform.GetChild(i));
		}

		sortList.Sort(delegate(Transform a, Transform b)
        {
            return String.Compare(a.name, b.name);
        });

		mChildren = sortList.ToArray();
		

		setPos();
	}

	void Update()
	{
		move();
	}

	void setPos()
	{
		for (var i = 0; i < mChildren.Length; ++i)
		{
			Vector3 v = mChildren[i].position;
			// With _space 1.5 and _startIndex 1, four children sit at x = -1.5, 0, 1.5 and 3.
			v.x = (i - _startIndex) * _space;
			mChildren[i].position = v;
		}
	}
	void move()
	{
		for (var i = 0; i < mChildren.Length; ++i)
		{
			Vector3 v = mChildren[i].position;
			// The step is per frame, not scaled by elapsed time.
			v.x += _speed;
			if (_speed < 0)
			{
				// Moving left, a child past the viewport's left edge is placed one _space right of
				// the previous child, wrapping from index 0 to the last.
				if (w2v(v).x < -0.2f)
				{
					var prevI = (i + mChildren.Length - 1) % mChildren.Length;
					v.x = mChildren[prevI].position.x + _space;
				}
			}
			if (_speed > 0)
			{
				if (w2v(v).x > 1.2f)
				{
					// A child past 1.2 goes in front of its successor, at the left end.
					var nextI = (i + 1) % mChildren.Length;
					v.x = mChildren[nextI].position.x - _space;
				}
			}
			mChildren[i].position = v;
		}
	}

    Vector3 w2v(Vector3 iWorldPoint)
    {
        return Camera.main.WorldToViewportPoint(iWorldPoint);
    }
}
