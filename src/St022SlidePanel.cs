/*
 * Vertical slider that plays a carrot-feeding animation when dragged down to local y 0. While held
 * it follows the finger's y within 0 to 1, and it snaps back to 1 when released. Reaching 0 while
 * isSwitch is false drops the carrots in with a tween and starts a chain of Invoke calls.
 * eatCarrot then steps through three rabbits per carrot colour every 0.3 s. Finally eatCarrotEnd
 * resets everything and clears isSwitch so the animation can run again.
 */
using UnityEngine;

public class St022SlidePanel : MonoBehaviour {
	private TouchManager mTouchManager;
	private Transform	mTransform;
	private int 		mFingerId;
	private bool		mIsHold;
	private float		mDiff;
	/// <summary>
	/// True from the trigger until eatCarrotEnd, so holding the panel at 0 does not restart the
	/// animation.
	/// </summary>
	public bool isSwitch;

	public GameObject _Carrots;
	public GameObject[] _Carrot;
	public GameObject[] _Rabbits;
	public Sprite[] _RabbitColor;
	public Sprite[] _RabbitColor2;
	private int rabbitNum;
	private int calorNum;

	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mTransform = transform;
		Vector3 ppos = _Carrots.transform.localPosition;
		ppos.y = 6.5f;
		_Carrots.transform.localPosition = ppos;
		for(int j=0;j<_Rabbits.Length;j++) {
			_Rabbits[j].GetComponent<SpriteRenderer>().sprite = null;
		}	
	}
	
	// Update is called once per frame
	void Update () {
		if(!mIsHold){
			if(mTouchManager.EqualPhase(UnityEngine.TouchPhase.Began, out mFingerId)){
				if(mTouchManager.IsTouched(mTransform)){
					mDiff = s2w(mTouchManager.TouchPosition(mFingerId)).y - mTransform.localPosition.y;
					mIsHold = true;
				}
			}
		}
		if(mIsHold){
			if(mTouchManager.EqualPhase(UnityEngine.TouchPhase.Ended, mFingerId)){
				// -1 leaves no finger tracked once the hold ends.
				mFingerId = -1;
				mIsHold = false;
			} else {
				Vector3 pos = mTransform.localPosition;
				pos.y = s2w(mTouchManager.TouchPosition(mFingerId)).y - mDiff;
				pos.y = Mathf.Clamp(pos.y, 0f, 1f);
				mTransform.localPosition = pos;
			}
		} else {
			Vector3 pos = mTransform.localPosition;
			pos.y = 1f;
			mTransform.localPosition = pos;
		}
		if(isSwitch == false) {
			if(mTransform.localPosition.y <= 0f) {
				SoundManager.GetInstance().PlaySE(25);
				isSwitch = true;
				iTween.MoveTo(_Carrots, iTween.Hash("y", 0.8f, "time", 0.9f, "easetype", iTween.EaseType.easeOutQuad));
				rabbitNum = 0;
				calorNum = 0;
				// The first bite comes 1.3 s later, after the 0.9 s carrot tween has finished.
				Invoke("eatCarrot", 1.3f);
			}
		}
	}
	private void eatCarrot() {
		// Rabbit 0 starts each round, hides rabbit 2 from the previous round and, from the second
		// round on, hides carrot calorNum - 1.
		if(rabbitNum == 0) {
			_Rabbits[rabbitNum].GetComponent<SpriteRenderer>().sprite = _RabbitColor[calorNum];
			_Rabbits[2].GetComponent<SpriteRenderer>().sprite = null;
			if(calorNum != 0) {
				_Carrot[calorNum-1].SetActive(false);
			}
		}
		else if(rabbitNum == 1) {
			_Rabbits[rabbitNum].GetComponent<SpriteRenderer>().sprite = _RabbitColor2[calorNum];
			_Rabbits[rabbitNum-1].GetComponent<SpriteRenderer>().sprite = null;
		}
		else if(rabbitNum == 2) {
			_Rabbits[rabbitNum].GetComponent<SpriteRenderer>().sprite = _RabbitColor[calorNum];
			_Rabbits[rabbitNum-1].GetComponent<SpriteRenderer>().sprite = null;
		}
		// rabbitNum cycles 0, 1, 2, and calorNum steps after each cycle; calorNum runs 0 to 4,
		// giving 15 calls, so both sprite arrays need five entries and only carrots 0 to 3 are
		// hidden.
		rabbitNum++;
		if(rabbitNum > 2) {
			rabbitNum = 0;
			calorNum++;
		}
		if(calorNum > 4) {
			Invoke("eatCarrotEnd", 0.3f);
			return;
		} else {
			Invoke("eatCarrot", 0.3f);
		}
	}
	/// <summary>
	/// Restores the same state Start sets up, so the next pull starts fresh.
	/// </summary>
	private void eatCarrotEnd() {
		Vector3 ppos = _Carrots.transform.localPosition;
		ppos.y = 6.5f;
		_Carrots.transform.localPosition = ppos;
		for(int j=0;j<_Rabbits.Length;j++) {
			_Rabbits[j].GetComponent<SpriteRenderer>().sprite = null;
		}
		for(int i=0;i<_Carrot.Length;i++) {
			_Carrot[i].SetActive(true);
		}
		isSwitch = false;
	}

	private Vector3 s2w(Vector3 iScreenPoint){
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
}
