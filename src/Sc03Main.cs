/*
 * Runs the play scene: loads the chosen stage prefab, fades it in, and moves to the next stage or
 * the ending after each clear. Start picks the stage from the start index, prepares the clear and
 * pause panels and the hint manager, then runs initializeAsync, which waits for the stage, then
 * the hint data, then the fade. Update handles taps on the clear panel, the pause button and the
 * hint button. When hint credit runs out, an ad dialog offers more. showClear saves progress and
 * sets mWasClear, and changeStage clears that flag before it swaps the stage.
 */
using UnityEngine;
using System.Collections;

public class Sc03Main : SceneBase {
	public SpriteRenderer _fadeCurtain;
	public StageBase _curStage;
	public int _curStageNo = 0;
	
	public ClearCtrl _clear;
	public PauseCtrl _pause;
	public Transform _btnPause;
	
	public Transform _btnHint;
	public ItemWindow _itemWindow;
	
	StageList mStageList;
	bool mWasClear = false;
	
	HintManager mHintManager;
	int labelHintRecoverValue;
	
	public bool _isPause { get { return _pause._isOpened; } }
	public bool _isHint { get { return mHintManager.isOpen(); } }
	
	protected override void Start() {
		base.Start();
		
		mStageList = SingletonMonoBehaviour<StageList>.GetInstance();
		
		// A stage already placed in the scene is removed, so only the loaded one stays.
		if(_curStage != null) Destroy(_curStage.gameObject);
		// The index is clamped to 0..stageCount-1 so the stage-name lookup below stays in range.
		_curStageNo = Mathf.Clamp(pMainCtrl._startStageNo, 0, pMainCtrl._stageCount-1);
		GameObject original = Resources.Load<GameObject>("Stages/"+mStageList._stageNames[_curStageNo]);
		GameObject instant = Instantiate(original);
		_curStage = instant.GetComponent<StageBase>();
		
		
		setupItemBox();
		
		_clear.gameObject.SetActive(true);
		_clear.init(this);
		_pause.gameObject.SetActive(true);
		_pause.init(this);
		
		mHintManager = SingletonMonoBehaviour<HintManager>.GetInstance();
		mHintManager.setup(this);
		
		StartCoroutine(initializeAsync());
		
		mainBGMChange();
	}
	
	void mainBGMChange()
	{
		// Stage indices 0-14, 15-29, 30-44 and 45-99 each pick a track; at index 100 or above no
		// PlayBGM call is made.
		if(_curStageNo < 15)
		{
			pSoundManager.PlayBGM(SoundBGM.STAGE_BGM_1);
		}else if(_curStageNo < 30)//15 ~ 30
		{
			pSoundManager.PlayBGM(SoundBGM.STAGE_BGM_2);
		}else if(_curStageNo < 45)//30 ~ 45
		{
			pSoundManager.PlayBGM(SoundBGM.STAGE_BGM_3);
		}else if(_curStageNo < 100)//45 ~ 100
		{
			pSoundManager.PlayBGM(SoundBGM.STAGE_BGM_4);
		}
	}
	
	IEnumerator initializeAsync() {
		_fadeCurtain.gameObject.SetActive(true);
		_fadeCurtain.color = Color.black;
		
		// The view name is 1-based and padded to three digits, so index 4 gives "Start :
		// Stage005".
		AnalyticsWrapper.analyticsTrackView("Start : Stage"+ (_curStageNo+1).ToString("000"));
		
		yield return StartCoroutine(_curStage.initializeAsync());
		
		yield return StartCoroutine(mHintManager.load());
		
		yield return StartCoroutine(fadeIn());
		// Unloading runs only after the new stage and fade are done, once the old assets are no
		// longer referenced.
		Resources.UnloadUnusedAssets();
	}
	
	void setupItemBox() {
		_itemWindow.reset();
	}
	
	IEnumerator fadeIn() {
		_fadeCurtain.gameObject.SetActive(true);
		
		_fadeCurtain.color = Color.black;
		
		// The curtain is set to black before and after the base initialization, so the stage stays
		// hidden until the fade starts.
		yield return StartCoroutine(base.initializeAsync());
		_fadeCurtain.color = Color.black;
		Color aColor = _fadeCurtain.color;
		
		aColor.a = 1f;
		// Alpha drops by 1/30 each frame, so the fade takes about 30 frames; the value is then
		// forced to exactly 0, because float steps may not land on 0.
		const float aFadeValue = 1.0f / 30.0f;
		while(aColor.a > 0f) {
			_fadeCurtain.color = aColor;
			aColor.a -= aFadeValue;
			yield return 0;
		}
		aColor.a = 0f;
		_fadeCurtain.color = aColor;
		_fadeCurtain.gameObject.SetActive(false);
	}
	
	void Update() {
		// The clear panel only advances the stage after showClear has set mWasClear, and only once.
		if(mWasClear && pTouchManager.IsTapped(_clear.transform)) {
			changeStage();
		}
		
		// Pause can't open while a hint is shown, and the hint can't open while paused, so the two
		// panels never overlap.
		if(pTouchManager.IsTapped(_btnPause) && !_isHint) {
			_pause.open();
			AnalyticsWrapper.analyticsTrackView("Pause Open " + (_curStageNo+1).ToString("000"));
			_curStage._bgi.SetActive(false);
		}
		
		if(pTouchManager.IsTapped(_btnHint) && !_isPause) {
			checkHintPoint();
		}
		
		// The stage background is turned back on every frame once neither the hint nor the pause
		// panel is open.
		if(!_isHint && !_isPause)
		{
			_curStage._bgi.SetActive(true);
		}
	}
	
	void checkHintPoint()
	{
		// consumeCredit is only called when a hint exists. The ad offer appears only when a hint
		// exists and no credit can be spent; otherwise the hint view opens directly.
		if(mHintManager.existHint() && !mHintManager.consumeCredit())
		{
			DialogManager dlgManager = DialogManager.Instance;
			GameStrings strings = SingletonMonoBehaviour<GameStrings>.GetInstance();
			string btn_yes = strings.getString("HintAd_Yes");
			string btn_no = strings.getString("HintAd_No");
			dlgManager.SetLabel(btn_yes, btn_no, "Close");
			string aMessage = strings.getString("HintAd_Title")+"\n"+strings.getString("HintAd_Message");

			AdvertisementManager ad = SingletonMonoBehaviour<AdvertisementManager>.GetInstance();
			// With a reward movie ready, credit comes later through movieRewardCallback. Otherwise
			// an interstitial is shown and 1 credit is added at once.
			if(ad.isPreparedMovieReward())
			{
				dlgManager.ShowSelectDialog(aMessage, (bool result) => {
					if (result){
						SingletonMonoBehaviour<AdvertisementManager>.GetInstance().showMovie(movieRewardCallback);
					} else {
					}
				});
			}
			else
			{
				dlgManager.ShowSelectDialog(aMessage, (bool result) => {
					if (result){
						SingletonMonoBehaviour<AdvertisementManager>.GetInstance().showInterstitial(AdInterstitialType.HINT);
						addHintValue(false);
						onHintAdvertisementDialog();
					} else {
					}
				});
			}
		}else{
			mHintManager.open();
			AnalyticsWrapper.analyticsTrackView("Hint Open " + (_curStageNo+1).ToString("000"));
			_curStage._bgi.SetActive(false);
		}
	}
	
	public void movieRewardCallback(AdfurikunMovieRewardUtility.ADF_MovieStatus iStatus)
	{
		Debug.Log("### Sc03Main.cs movieRewardCallback state:"+ iStatus);
		switch(iStatus)
		{
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAYING:
			// 広告再生開始
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
			// 再生の終了
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR_INITIALIZE:
			// 初期化エラー
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR_TIMEOUT:
			// タイムアウトエラー
			break;
		// Only a completed view grants credit; every other status does nothing.
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.REWARD:
			// 広告視聴完了(スキップなしで最後まで視聴)
			addHintValue();
			onHintAdvertisementDialog();
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR:
			// 再生エラー
			break;
		}
	}
	
	public void addHintValue(bool isMovie = true){
		// The result is 3 credits for a movie and 1 otherwise, whatever the stage number.
		int aHintCredit = 3;
		if(_curStageNo - 1 >= 16)
		{
			if(isMovie)
			{
				aHintCredit = 3;
			}
			else
			{
				aHintCredit = 1;
			}
		}
		else
		{
			if(isMovie)
			{
				aHintCredit = 3;
			}
			else
			{
				aHintCredit = 1;
			}
		}
		
		mHintManager.addHintCredit(aHintCredit);
	}
	
	void onHintAdvertisementDialog()
	{
		// Shows the amount the hint manager reports, not the aHintCredit value passed to addHintValue.
		int aAddPoint = mHintManager.getAddHintValue();
		
		DialogManager dlgManager = DialogManager.Instance;
		GameStrings gameStrings = SingletonMonoBehaviour<GameStrings>.GetInstance();
		string title = gameStrings.getString("HintAd_Result_Title");
		string aMessage = gameStrings.getString("HintAd_Result_Message_Format");
		aMessage = string.Format(aMessage, aAddPoint);
		dlgManager.ShowSubmitDialog(title, aMessage, null);
	}
	
	public Item getSelectItem() {
		return _itemWindow.getSelectItem();
	}
	
	public void addItem(string iItemId) {
		_itemWindow.addItem(iItemId);
	}
	
	public void releaseItem(string iItemId) {
		_itemWindow.releaseItem(iItemId);
	}
	
	public void showClear() {
		// The saved count never goes down: clearing index 4 with a saved count of 3 stores 5, but
		// clearing index 2 keeps 3.
		int aClearCount = Mathf.Max(_curStageNo + 1, pSaveData.get(string.Empty, "CLEAR_COUNT", 1));
		AnalyticsWrapper.analyticsTrackView("Clear : Stage"+(_curStageNo+1).ToString("000"));
		pSaveData.set(string.Empty, "CLEAR_COUNT", aClearCount);
		pSaveData.save();
		
		_clear.open();
		_btnPause.gameObject.SetActive(false);
		_btnHint.gameObject.SetActive(false);
		mWasClear = true;
	}
	
	
	/// <summary>
	/// mWasClear is reset first, so the clear-panel tap in Update can't call this twice.
	/// </summary>
	public void changeStage() {
		mWasClear = false;
		++_curStageNo;
		// Going past the last stage resets the index and loads the ending scene instead of a
		// stage.
		if(_curStageNo >= pMainCtrl._stageCount)
		{
			_curStageNo = 0;
			pMainCtrl.loadScene("Sc05Ending", true, Color.white);
		}else
		{
			StartCoroutine(changeToNextStage());
			mainBGMChange();
		}
	}
	
	IEnumerator changeToNextStage() {
		yield return StartCoroutine(pMainCtrl.fadeOutLight());
		
		Destroy(_curStage.gameObject);
		_curStageNo = Mathf.Clamp(_curStageNo, 0, pMainCtrl._stageCount-1);
		
		GameObject aResource = Resources.Load<GameObject>("Stages/"+mStageList._stageNames[_curStageNo]);
		GameObject aInstant = Instantiate(aResource);
		_curStage = aInstant.GetComponent<StageBase>();
		
		setupItemBox();
		
		AnalyticsWrapper.analyticsTrackView("Start : Stage"+ (_curStageNo+1).ToString("000"));
		
		yield return StartCoroutine(_curStage.initializeAsync());
		
		yield return StartCoroutine(mHintManager.load());
		
		_clear.close();
		{yield return 0;}
		Resources.UnloadUnusedAssets();
		Debug.Log("Completed UnloadUnusedAssets");
		
		_btnPause.gameObject.SetActive(true);
		_btnHint.gameObject.SetActive(true);
		mWasClear = false;
		
		yield return StartCoroutine(pMainCtrl.fadeInLight());
	}
	
	protected override void OnGUI() {
		base.OnGUI();
		
		if(pMainCtrl._isDebugMode) {
			// The debug buttons are 30% of the screen width wide, centered across the top, with
			// height one fifth of their width; Back sits just below Next.
			if(GUI.Button(new Rect(Screen.width * 0.35f, 0f, Screen.width * 0.3f, Screen.width * 0.3f * 0.2f), "Next")) {
				changeStage();
			}
			if(GUI.Button(new Rect(Screen.width * 0.35f, Screen.width * 0.3f * 0.205f, Screen.width * 0.3f, Screen.width * 0.3f * 0.2f), "Back")) {
				// changeStage adds 1, so subtracting 2 first gives the previous stage. From index
				// 0 this gives -2, which wraps to stageCount-2 and then becomes the last stage.
				_curStageNo -= 2;
				if(_curStageNo < -1) _curStageNo += pMainCtrl._stageCount;
				changeStage();
			}
		}
		
	}
	
	void actionBtnHome(GameObject iObject) {
		Debug.Log(iObject, iObject);
		pMainCtrl.loadScene("Sc02Title");
	}
}
