/*
 * Saucer that holds at most one ball and a running weight made of its own weight plus the ball's,
 * and it calls the scale's checkTrue after each add or remove. A held ball is parented to the
 * saucer at its local origin, and LateUpdate zeroes the saucer's world rotation every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class St094Saucer : MonoBehaviour
{
	public St094Scale _scale;
	public int _weight;
	public Transform _ballParent;
	private Transform mTransform;
	private List<St094Ball> mBallList;
	private void Start()
	{
		mTransform = transform;
		mBallList = new List<St094Ball>();
	}
	private void LateUpdate()
	{
		mTransform.eulerAngles = Vector3.zero;
	}
	public bool addBall(St094Ball iBall)
	{
		// The capacity is one ball: a second ball gets false, is not counted and keeps its parent.
		if(mBallList.Count < 1)
		{
			iBall.transform.parent = transform;
			mBallList.Add(iBall);
			_weight += iBall._weight;
			_scale.checkTrue();
			setPosition();
			return true;
		}
		return false;
	}
	public void removeBall(St094Ball iBall)
	{
		// Once reparented to _ballParent, the ball no longer moves with the saucer.
		iBall.transform.parent = _ballParent;
		mBallList.Remove(iBall);
		_weight -= iBall._weight;
		_scale.checkTrue();
		setPosition();
	}
	private void setPosition()
	{
		for(int i=0; i<mBallList.Count; i++)
		{
			mBallList[i].transform.localPosition = Vector3.zero;
		}
	}
}
