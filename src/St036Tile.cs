using UnityEngine;

public class St036Tile : MonoBehaviour {
	public St036Tiles _tiles;
	public SpriteRenderer _black;

	private TouchManager mTouchManager;
	private Transform mTransform;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Tiles lock once the answer is met.
		if (!_tiles._wasOpen && mTouchManager.IsTapped(mTransform)) {
			SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
			_black.enabled = !_black.enabled;
		}
	}
}
