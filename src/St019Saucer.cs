/*
 * Holds the balls placed on one side of the scale. Adding or removing a ball reparents it, updates
 * the running _weight, asks the scale to recheck the solution and lays the remaining balls out in
 * fixed slots. LateUpdate zeroes the saucer's world rotation every frame, so it stays level while
 * the beam it hangs from tilts.
 */
using UnityEngine;
using System.Collections.Generic;

public class St019Saucer : MonoBehaviour {
	public St019Scale	_scale;
	public int			_weight;
	public Transform	_ballParent;
	public Transform	_saucer;
	private Transform	mTransform;
	private List<St019Ball>	mBallList;
	/// <summary>
	/// Slots are filled in list order, so removing a ball shifts the later ones down; setPosition
	/// needs at most five balls.
	/// </summary>
	private Vector3[]	mPositions = new Vector3[5]{
		new Vector3(-0.4159297f, -1.129487f, -0.00006008148f),
		new Vector3(0.3697572f, -1.079554f, -0.0000500679f),
		new Vector3(-0.1286877f, -0.995474f, -0.00002002716f),
		new Vector3(-0.1851326f, -0.721311f, -0.00004005432f),
		new Vector3(0.162340f, -0.627759f, -0.00003004074f),
	};

	// Use this for initialization
	void Start () {
		mTransform = transform;
		mBallList = new List<St019Ball>();
	}

	void LateUpdate(){
		mTransform.eulerAngles = Vector3.zero;
	}
	
	public void addBall(St019Ball iBall){
		iBall.transform.parent = _saucer;
		mBallList.Add(iBall);
		// _weight starts from its inspector value, and ball weights are added on top of that.
		_weight += iBall._weight;
		_scale.checkTrue();
		setPosition();
	}
	public void removeBall(St019Ball iBall){
		iBall.transform.parent = _ballParent;
		mBallList.Remove(iBall);
		_weight -= iBall._weight;
		_scale.checkTrue();
		setPosition();
	}
	private void setPosition(){
		for(int i=0; i<mBallList.Count; ++i){
			mBallList[i].transform.localPosition = mPositions[i];
		}
	}
}
