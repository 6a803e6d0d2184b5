/*
 * Runs the title scene. Awake makes every menu item transparent. Start decides whether the asset
 * download menu must be finished first, starts the BGM and the background rise, and shows the
 * new-entry badge. Update ignores all input until downloading is done. After that, one tap on the
 * start prompt fades the menu in through changeAlpha and turns on the menu buttons. Finishing the
 * download saves state 2 and reloads this scene, so the next Start skips the menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sc02Title : SceneBase {

	public Transform _logo;
	public Transform _title_touch_start;
	public Transform _gamestart;
	public Transform _stage_select;
	public Transform _collection;
	public Transform _dalrimex_games;
	public Transform _share_fb;
	public Transform _share_ln;
	public Transform _bgm;
	public GameObject gamestart;

	/// <summary>
	/// wasTouched turns on the menu buttons, and wasDownload turns on all input in Update.
	/// </summary>
	bool wasTouched = false;
	bool wasDownload = false;

	List<string> mStageNames;

	public GameObject _downloadMenu;

	public Transform _title_BG;

	Vector3 startPositionBg;
	Vector3 startPositionTower;
	Vector3 startScaleBg;
	Vector3 startScaleTower;

	public SpriteRenderer _fadeCurtain;

	public GameObject _collectionNew;
	public GameObject _Error;

	public bool mIsMuteBGM = false;

	void Awake() {
		_logo.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, 0f);
		_gamestart.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, 0f);
		_stage_select.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, 0f);
		_collection.GetComponent<RendererGroup> ().setColor (1f, 1f, 1f, 0f);
		_collectionNew.GetComponent<RendererGroup> ().setColor (1f, 1f, 1f, 0f);
		_dalrimex_games.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, 0f);
		_share_fb.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		_share_ln.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		_bgm.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		setMIsMuteBGM();
	}

	protected override void Start () {
		base.Start ();

		if (pMainCtrl._useAssetBundle) {
			// The value is read with 0 as the default. Any state other than 2 shows the download
			// menu and hides the start prompt.
			int downloadState = pSaveData.get(DataKey.PUBLIC, "WAS_DOWNLOAD", 0);
			if(downloadState != 2){
				wasDownload = false;
				_downloadMenu.SetActive(true);
				// The scene's wiring, which no scene data holds here: the menu reports to the title.
				_downloadMenu.GetComponent<DownloadView>()._CallBackObj = gameObject;
				_downloadMenu.GetComponent<DownloadView>().setValue(downloadState);
				_title_touch_start.gameObject.SetActive(false);
			}else{
				wasDownload = true;
				_downloadMenu.SetActive(false);
			}
		}else{
			wasDownload = true;
		}

		pSoundManager.PlayBGM(SoundSource.BGM_1);

		startPositionBg	 	= _title_BG.localPosition;
		startScaleBg = _title_BG.localScale;

		// The background starts low at y -4.32 and rises linearly to its scene position over 15
		// seconds.
		_title_BG.localPosition = new Vector3(startPositionBg.x, -4.32f, startPositionBg.z);
		iTween.MoveTo (_title_BG.gameObject, iTween.Hash ("y", startPositionBg.y, "time", 15f, "islocal", true, "easetype", iTween.EaseType.linear));

		_collectionNew.SetActive (false);
		// The badge appears if at least one character is released but not yet confirmed, and the
		// loop stops at the first match.
		foreach (Character _character in Characters.GetInstance ()._characters) {
			if (_character._wasReleased && !_character._wasConfirmed) {
				_collectionNew.SetActive (true);
				break;
			}
		}


		
		if(pMainCtrl.isAvailableLaunchAd() == true){
			AdvertisementManager.GetInstance().showInterstitial(AdInterstitialType.LAUNCH);
		}
	}

	void Update() {

		if (wasDownload) {
			if(wasTouched == true){
				if(pTouchManager.IsTapped(_gamestart)){
					// Both branches set the start stage to the saved clear count, so 12 clears
					// gives stage 12 and none gives 0.
					if(pSaveData.get(DataKey.PUBLIC, "CLEAR_COUNT", 0) == 0){
						pMainCtrl._startStageNo = 0;
					}else{
						pMainCtrl._startStageNo = pSaveData.get(DataKey.PUBLIC, "CLEAR_COUNT", 0);
					}
					
					pMainCtrl.loadScene("Sc03Main");
				}
				
				if(pTouchManager.IsTapped(_stage_select)){
					pMainCtrl.loadScene("Sc04Select", true, Color.black);
				}

				if(pTouchManager.IsTapped(_collection)){
					pMainCtrl.loadScene("Sc06Collection", true, Color.black);
				}
				
				if(pTouchManager.IsTapped(_dalrimex_games)){
					openDalrimexGames();
				}
				
				if(pTouchManager.IsTapped(_share_fb) || pTouchManager.IsTapped(_share_ln)){
					openShare();
				}

				if(pTouchManager.IsTapped(_bgm)){
					muteBgm();
				}
			}

			// wasTouched is set right away, so the menu buttons already respond while the 1.5
			// second fade is still running.
			if(pTouchManager.IsTapped(_title_touch_start)){
				_title_touch_start.gameObject.SetActive(false);
				// iTween calls changeAlpha by name with values from 0 to 1, so renaming that
				// method would stop the fade.
				iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 1, "time", 1.5f, "onupdate", "changeAlpha"));
				wasTouched = true;
			}
		}
	}

	void changeAlpha(float value) {
		_logo.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, value);
		_gamestart.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, value);
		_stage_select.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, value);
		_collection.GetComponent<RendererGroup> ().setColor (1f, 1f, 1f, value);
		_collectionNew.GetComponent<RendererGroup> ().setColor (1f, 1f, 1f, value);
		_dalrimex_games.GetComponent<RendererGroup>().setColor(1f, 1f, 1f, value);
		_share_fb.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, value);
		_share_ln.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, value);
		// The BGM button keeps its grey tint while muted and only takes its alpha from the tween.
		Color _color = getBGMButtonColor(mIsMuteBGM);
		_bgm.GetComponent<SpriteRenderer>().color = new Color(_color.r, _color.g, _color.b, value);
	}

	/// <summary>
	/// This saves state 2 and waits 1.5 seconds before reloading, so the reloaded Start takes the
	/// no-download branch.
	/// </summary>
	void FinishDownloading(){
		pSaveData.set(DataKey.PUBLIC, "WAS_DOWNLOAD", 2);
		pSaveData.save();
		Invoke("downloadEnd" , 1.5f);
	}
	/// <summary>
	/// This only shows the error object. The download menu stays up and input stays blocked.
	/// </summary>
	void ErrorDownloading(){
		_Error.SetActive (true);
	}

	void downloadEnd(){
		_downloadMenu.SetActive(false);
		pMainCtrl.loadScene("Sc02Title");		//renewalSceneにすると非同期になってしまったのでこのように対処
	}
	
	protected override void OnGUI() {
		base.OnGUI();
		
		// デバッグ用ボタン
		if(MainCtrl.GetInstance()._isDebugMode) {
			float _size = Screen.width * 0.5f;
			// These are debug-only buttons with sizes scaled to the screen width. The clear-count
			// buttons write 65, 99 or 0 and save at once.
			if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0f, _size, _size*0.15f), "Exit Debug Mode")){
				MainCtrl.GetInstance()._isDebugMode = false;
			}
			
			_size = Screen.width * 0.3f;
			if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.3f - _size*0.35f, _size, _size*0.3f), "Unlock 65")){
				pSaveData.set(DataKey.PUBLIC, "CLEAR_COUNT", 65);
				pSaveData.save();
			}

			if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.3f, _size, _size*0.3f), "Unlock All")){
				pSaveData.set(DataKey.PUBLIC, "CLEAR_COUNT", 99);
				pSaveData.save();
			}

			if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.3f + _size*0.35f, _size, _size*0.3f), "Reset")){
				pSaveData.set(DataKey.PUBLIC, "CLEAR_COUNT", 0);
				pSaveData.save();
			}
		}
	}
	
	void openDalrimexGames() {
		// This records a tracking event and an analytics event, then opens a store page in the
		// browser.
		AppsFlyer.trackEvent("OpenDalrimexGames", "0");
		AnalyticsWrapper.analyticsTrackEvent ("BTN MORE GAMES","TITLE MENU", string.Empty);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Dalrimex");
	}
	
	void openShare() {
		// The review flag is cleared before the share sheet opens with empty text and the store
		// page address.
		MainCtrl.GetInstance().setIsDidReview(false);
		AnalyticsWrapper.analyticsTrackEvent ("BTN SHARE","TITLE MENU", string.Empty);
		SocialConnector.Share (string.Empty, "https://play.google.com/store/apps/details?id=jp.co.dalrimex.escapeTower");
	}

	void setMIsMuteBGM() {
		mIsMuteBGM = SoundManager.GetInstance().checkIsMuteBGM();
	}
	
	/// <summary>
	/// This flips the saved mute state, tints the button to match, then refreshes mIsMuteBGM so
	/// later fades use the new tint.
	/// </summary>
	void muteBgm() {
		SoundManager _sm = SoundManager.GetInstance();

		if(_sm.checkIsMuteBGM()) {
			_sm.setMuteBGM(false);
			_bgm.GetComponent<SpriteRenderer>().color = getBGMButtonColor(false);
		} else {
			_sm.setMuteBGM(true);
			_bgm.GetComponent<SpriteRenderer>().color = getBGMButtonColor(true);
		}

		setMIsMuteBGM();
	}

	/// <summary>
	/// The button is plain white when sound is on and half grey when muted.
	/// </summary>
	Color getBGMButtonColor(bool iIsMute) {
		if(!iIsMute) {
			return new Color(1f, 1f, 1f);
		}else{
			return new Color(0.5f, 0.5f, 0.5f);
		}
	}
}
