/*
 * Builds the stage select screen: a scrolling column of stage icons, and a dot bar on the right
 * that works as a scroll bar. Icons for cleared stages and the next one get their own sprite and a
 * collider, so only those can be tapped to start Sc03Main at that index. Dragging inside the dot
 * bar sets the scroller's target index. Icons use layer 20, which matches the icon camera's
 * culling mask and the tap raycast mask.
 */
using System.Collections;
using UnityEngine;

public class Sc04Select : SceneBase {
	public Transform _btnHome;
	
	public Camera _iconCamera;
	public SpriteScroller2 _icons;
	public Sprite _defIcon;
	GameObject[] mIcons;
	
	string _iconsFolderPath = "NoDL_Textures/05_menu/";
	
	public GameObject _dotOffRes;
	public GameObject _dotOnRes;
	public Transform _dots;
	public SpriteRenderer _topArrow;
	public SpriteRenderer _bottomArrow;
	GameObject[] mDots;

	int mFingerId;
	bool mIsHold = false;
	
	public override IEnumerator initializeAsync() {
		yield return StartCoroutine(base.initializeAsync());
		
		_icons.gameObject.SetActive(false);
		
		mIcons = new GameObject[pMainCtrl._stageCount];
		for(int i=0; i<pMainCtrl._stageCount; ++i) {
			GameObject aInstant = new GameObject("St"+(i+1).ToString("000"));
			// Index i is unlocked when i <= CLEAR_COUNT. With a saved count of 5, indices 0 to 5
			// open, which is every cleared stage plus the next one.
			if(i <= pSaveData.get(string.Empty , "CLEAR_COUNT", 0))
			{
				// The sprite name comes from the stage name without "St", as a two-digit number:
				// "St7" gives "stage07".
				aInstant.AddComponent<SpriteRenderer>().sprite 
					= Resources.Load<Sprite>(_iconsFolderPath+"stage"+int.Parse(SingletonMonoBehaviour<StageList>.GetInstance()._stageNames[i].Replace("St", string.Empty)).ToString("00"));
				Debug.Log(_iconsFolderPath+"stage"+int.Parse(SingletonMonoBehaviour<StageList>.GetInstance()._stageNames[i].Replace("St", string.Empty)).ToString("00"));
				aInstant.AddComponent<BoxCollider>();
			}
			else
			{
				// Locked icons get no collider, so the tap raycast can never hit them.
				aInstant.AddComponent<SpriteRenderer>().sprite
					= _defIcon;
			}
			
			aInstant.transform.parent = _icons.transform;
			aInstant.transform.localScale = Vector3.one;
			aInstant.layer = 20;
			mIcons[i] = aInstant;
		}
		
		_icons.gameObject.SetActive(true);
		Debug.Log("initialized");
	}
	
	protected override void Start() {
		base.Start();
		
		pSoundManager.PlayBGM(SoundBGM.STAGE_SELECT);

		// The scroller's last index is stageCount-4, which keeps the final icons on screen
		// together.
		_icons._rightLimit = pMainCtrl._stageCount - 4;
		
		_iconCamera.cullingMask = 1 << 20;
		
		mDots = new GameObject[pMainCtrl._stageCount];
		
		Vector3 aPos;
		GameObject aDot;
		for(int i = 0; i < pMainCtrl._stageCount; ++i)
		{
			//ドットの配置(ステージセレクト)
			aPos = v2w(new Vector3(0.85f + (i % 2) * 0.075f, 0.85f - (0.7f / pMainCtrl._stageCount) * i, 8f));
			
			aDot = Instantiate(_dotOffRes);
			aDot.transform.position = aPos;
			aDot.transform.parent = _dots;
			aDot.transform.localScale = Vector3.one;
			
			aDot = Instantiate(_dotOnRes);
			// The on-dot is nudged toward the camera so it draws over the off-dot at the same
			// spot; only on-dots are stored and toggled.
			aDot.transform.position = aPos + Vector3.forward * -0.00001f;
			aDot.transform.parent = _dots;
			aDot.transform.localScale = Vector3.one;
			
			mDots[i] = aDot;
		}
		Destroy(_dotOffRes);
		Destroy(_dotOnRes);
	}

	void Update() {
		//Back系
		if(pTouchManager.IsTapped(_btnHome)) {
			pMainCtrl.loadScene("Sc02Title");
			return;
		}
		
		setDots();
		
		//Select系
		{
			int aFingerId = -1;
			if(pTouchManager.IsTapped(out aFingerId)) {
				Transform aHitTrans = pTouchManager.TappedTransform(_iconCamera, aFingerId, 1 << 20);
				for(int i = 0; i < pMainCtrl._stageCount; ++i) {
					if(aHitTrans == mIcons[i].transform) {
						pMainCtrl._startStageNo = i;
						pMainCtrl.loadScene("Sc03Main");
						break;
					}
				}
			}
		}
		
		//スクロールバーの操作
		if(!mIsHold && pTouchManager.EqualPhase(TouchPhase.Began, out mFingerId)) {
			Vector3 aPos = s2v(pTouchManager.TouchPosition(mFingerId));
			// A hold starts only when the touch begins inside the dot bar: x above 0.85 and y
			// between 0.15 and 0.85.
			if(aPos.x > 0.85f && aPos.y <= 0.85f && aPos.y >= 0.15f) {
				mIsHold = true;
			}
		}
		if(mIsHold) {
			if(pTouchManager.EqualPhase(TouchPhase.Ended, mFingerId)) {
				mIsHold = false;
			} else {
				Vector3 aPos = s2v(pTouchManager.TouchPosition(mFingerId));
				// y 0.85 maps to index 0 and y 0.15 to stageCount. With 60 stages, y 0.5 gives 60
				// - 85.7 × 0.35 = 30.
				_icons._targetFloatIndex = pMainCtrl._stageCount - (pMainCtrl._stageCount / 0.7f * (aPos.y - 0.15f));
			}
		}
		_topArrow.enabled = _icons._floatIndex > _icons._leftLimit + 0.2f;
		_bottomArrow.enabled = _icons._floatIndex < _icons._rightLimit - 0.2f;
	}
	
	void setDots()
	{
		for(int i = 0; i < pMainCtrl._stageCount; ++i)
		{
			// On-dots within 3 of the rounded scroll index are shown: index 10.4 lights dots 7 to
			// 13.
			if(Mathf.Abs(Mathf.RoundToInt(_icons._floatIndex) - i) <= 3)//画面外の少し手前から非表示にし始める
			{
				mDots[i].SetActive(true);
			}else
			{
				mDots[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Gets the pos on View Coords in World Coords.
	/// </summary>
	/// <returns>The pos on View Coords in World Coords.</returns>
	/// <param name="iViewPoint">I view point.</param>
	Vector3 v2w(Vector3 iViewPoint) {
		return Camera.main.ViewportToWorldPoint(iViewPoint);
	}
	
	/// <summary>
	/// Gets the pos on Screen Coords in Viewport Coords.
	/// </summary>
	/// <returns>The pos on Screen Coords in Viewport Coords.</returns>
	/// <param name="iScreenPoint">I screen point.</param>
	Vector3 s2v(Vector3 iScreenPoint) {
		return Camera.main.ScreenToViewportPoint(iScreenPoint);
	}
}
