/*
 * Swiping right across the panel pushes a cover and scrolls a looping strip of three slider
 * copies, while leftward motion is ignored. Each frame the finger's horizontal motion becomes
 * mAccelerate, which pushes the cover and adds to _moveLength. It then decays by 0.88, so motion
 * coasts after the finger lifts. After more than 45 frames with no swipe on the panel, the cover
 * slides back 0.01 per frame to its start.
 */
using UnityEngine;

public class St021Slider : MonoBehaviour {
	[HideInInspector]
	public bool	_wasOpen { get { return _cover.localPosition.x > 1f; }}
	public Transform	_slidePanel;
	public Transform	_slider;
	public Transform	_cover;
	private GameObject[]	mSliders;
	private TouchManager	mTouchManager;
	private Vector3		mCovDefPos;
	private Vector2		mPrevPos;
	private Vector2		mCurPos;
	private int			mFingerId;
	private float		mAccelerate;
	private bool		mBeganSwipe;
	private int			mNoTouchCnt;
	private float		mSliderW;

	public float		_fixed;
	public float		_moveLength;

	// Use this for initialization
	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mCovDefPos = _cover.position;

		setupLoopSlider();
	}
	
	// Update is called once per frame
	void Update () {
		if(mTouchManager.EqualPhase(UnityEngine.TouchPhase.Moved, out mFingerId)
				&& mTouchManager.IsTouched(_slidePanel, Camera.main, mFingerId)){
			mCurPos = s2w(mTouchManager.TouchPosition(mFingerId));
			if(!mBeganSwipe){
				mBeganSwipe = true;
				mPrevPos = mCurPos;
			}
			mNoTouchCnt = 0;
			// On the first frame of a swipe the previous position equals the current one, so the
			// motion is 0.
			mAccelerate = (mCurPos.x - mPrevPos.x);
			mPrevPos = mCurPos;
		} else {
			mBeganSwipe = false;
			mNoTouchCnt++;
		}
		// The counter is reset only by a moving touch on the panel, so a finger held still also
		// lets the cover return.
		if(mNoTouchCnt > 45){
			Vector3 pos = _cover.position;
			pos.x -= 0.01f;
			if(pos.x < mCovDefPos.x){
				pos.x = mCovDefPos.x;
			}
			_cover.position = pos;
		} else {
			if(mAccelerate > 0){
				_cover.position += Vector3.right * mAccelerate * 0.01f;
			}
		}
		if(mAccelerate > 0){
			_moveLength += mAccelerate;
		}
		mAccelerate *= 0.88f;
		setSliderPos();
	}
	private void setupLoopSlider(){
		// Width of one copy: the sprite's width scaled by the slider's world scale, plus the
		// _fixed gap.
		mSliderW = _slider.GetComponent<SpriteRenderer>().sprite.bounds.size.x*_slider.lossyScale.x + _fixed;
		mSliders = new GameObject[3];
		for(int i=0; i<mSliders.Length; ++i){
			if(i == 1){
				mSliders[i] = _slider.gameObject;
			} else {
				// The original stays at index 1; copies 0 and 2 share its parent, scale and
				// starting position.
				mSliders[i] = Instantiate(_slider.gameObject);
				mSliders[i].transform.parent = _slider.parent;
				mSliders[i].transform.localScale = _slider.localScale;
				mSliders[i].transform.localPosition = _slider.localPosition;
			}
		}
	}
	private void setSliderPos(){
		for(int i=0; i<mSliders.Length; ++i){
			Vector3 pos = mSliders[i].transform.localPosition;
			// Each copy is offset by one width and wrapped within three widths, centred on 0; with
			// width 2 and _moveLength 5, the x values are 2, -2 and 0.
			pos.x = ((_moveLength + mSliderW*i) % (mSliderW*3)) - mSliderW*1.5f;
			mSliders[i].transform.localPosition = pos;
		}
	}

	private Vector3 s2w(Vector3 iScreenPoint){
		return Camera.main.ScreenToWorldPoint(iScreenPoint);
	}
}
