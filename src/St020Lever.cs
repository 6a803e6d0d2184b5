/*
 * Two levers each step through 12 positions, 30 degrees apart, when tapped, and the puzzle is
 * solved when every lever's step matches _trueAngles. checkClear also triggers the clear sound. A
 * failing check arms isClearSE, and the next passing check plays the sound once.
 */
using UnityEngine;

public class St020Lever : MonoBehaviour {
	public GameObject	_cover;
	public Transform[]	_levers;
	private TouchManager	mTouchManager;
	private int[]		mAngles = new int[2]{6, 6};
	/// <summary>
	/// Public, so the inspector can replace the target steps.
	/// </summary>
	public int[]		_trueAngles = new int[2]{3, 10};
	private bool isClearSE;

	[HideInInspector]
	public bool		_wasClear { get { return checkClear(); } }

	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		for(int i=0; i<_levers.Length; ++i){
			Vector3 ang = _levers[i].eulerAngles;
			// Step 6 puts the lever at -180 degrees.
			ang.z = -30*mAngles[i];
			_levers[i].eulerAngles = ang;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Transform tapped = mTouchManager.TappedTransform();
		if(tapped == null){ return; }

		for(int i=0; i<_levers.Length; ++i){
			if(tapped == _levers[i]){
				SoundManager.GetInstance().PlaySE(24);
				mAngles[i]++;
				// Wraps after step 11, so the positions repeat every 360 degrees.
				if(mAngles[i] == 12){ mAngles[i] = 0; }
				Vector3 ang = _levers[i].eulerAngles;
				ang.z = -30*mAngles[i];
				_levers[i].eulerAngles = ang;
				// Hidden exactly when the levers are in their solved positions.
				_cover.SetActive(!checkClear());
			}
		}
	}
	private bool checkClear(){
		for(int i=0; i<_levers.Length; ++i){
			if(mAngles[i] != _trueAngles[i]){
				isClearSE = true;
				return false;
			}
		}
		if(isClearSE){
			isClearSE = false;
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
		return true;
	}
}
