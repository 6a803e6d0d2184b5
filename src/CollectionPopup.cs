/*
 * Shows a character's detail image as a popup that grows out of a tap point and shrinks back when
 * closed. open() places it at the tap point, resets mCounter and starts loading the sprite
 * asynchronously. Update then moves mCounter by one each frame, easing the scale and position
 * while open or closing. The close button is only checked once the opening has finished, and
 * _objects is hidden only after mCounter falls back to zero.
 */
using UnityEngine;

public class CollectionPopup : MonoBehaviour {
	const int OPEN_SPEED = 10;
	const int CLOSE_SPEED = 5;

	public GameObject _objects;

	public SpriteRenderer _imgChara;
	public Transform _btnClose;

	public bool _isOpened;
	
	TouchManager mTouchManager;
	Transform mTransform;
	Character mCharacter;
	Vector3 mSpawnPoint;
	int mCounter;
	
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
		
		_objects.SetActive(false);
	}
	
	public void open(Character iCharacter, Vector3 iSpawnPoint) {
		// A second open while already open is ignored, but an open during the closing animation
		// restarts from the new tap point.
		if (!_isOpened) {
			_objects.SetActive(true);
			_imgChara.sprite = null;	// ロード前の画像表示を最小限に抑えるため、ここでnullを挿入
			
			// 開く準備
			mSpawnPoint = iSpawnPoint;
			mSpawnPoint.z = mTransform.position.z;	// ここではz座標を考慮しない
			mTransform.position = mSpawnPoint;
			mTransform.localScale = Vector3.zero;
			mCounter = 0;
			
			mCharacter = iCharacter;
			
			if (MainCtrl.GetInstance()._useAssetBundle) {
				StartCoroutine(MainCtrl.GetInstance().loadSprite(mCharacter._id + "_detail", _imgChara));
			} else {
				StartCoroutine(MainCtrl.GetInstance().loadSprite("NoDL_Textures/08_collection/"+mCharacter._id + "_detail", _imgChara));
			}
			
			_isOpened = true;
		}
	}

	public void close() {
		_isOpened = false;
	}

	void Update () {
		if (_isOpened && mCounter < OPEN_SPEED) {
			mTransform.localScale = Vector3.one * Easing.OutQuad(mCounter, OPEN_SPEED, 1f, 0);
			
			// With eased value e, the position is spawn*(1-e): at e=0 it stays at the tap point
			// and at e=1 x and y reach the origin, while z is kept.
			Vector3 _pos = mSpawnPoint - mSpawnPoint * Easing.OutQuad(mCounter, OPEN_SPEED, 1f, 0);
			_pos.z = mTransform.position.z;
			mTransform.position = _pos;
		
		} else if (!_isOpened && mCounter > 0) {
			mTransform.localScale = Vector3.one * Easing.InQuad(mCounter, CLOSE_SPEED, 1f, 0);
			Vector3 _pos = mSpawnPoint - mSpawnPoint * Easing.InQuad(mCounter, CLOSE_SPEED, 1f, 0);
			_pos.z = mTransform.position.z;
			mTransform.position = _pos;
			
		
		} else if (_isOpened && mTouchManager.IsTapped(_btnClose)) {
			close();
		
		} else if (!_isOpened) {
			_objects.SetActive(false);
		}
		
		if (_isOpened) {
			mCounter = Mathf.Clamp(mCounter+1, 0, OPEN_SPEED);
		} else {
			// Example: if the popup closes after fully opening, the first closing frame eases with
			// 10 and then clamps to 5, so it steps through 5, 4, 3, 2, 1 and ends at 0.
			mCounter = Mathf.Clamp(mCounter-1, 0, CLOSE_SPEED);
		}
	}
	
}
