/*
 * Passes banner, interstitial and rectangle ad requests from game code to
 * AdfurikunUtility.instance, through one shared component. The rectangle ad is set up once, with a
 * size and place taken from the main camera's screen size. ShowAdRectangleBanner runs that setup
 * itself on first use if initializeRectangleBanner has not been called.
 */
using UnityEngine;

public class AdfurikunPlugin : SingletonMonoBehaviour<AdfurikunPlugin> {

	// バナーの位置
	public const int BANNER_BOTTOM = 0;
	public const int BANNER_TOP    = 1;
	/// <summary>
	/// Set by initializeRectangleBanner and read by ShowAdRectangleBanner, so the custom-size ad is
	/// added before it is first shown.
	/// </summary>
	private bool rectangleInitialized = false;
	private string RECTANGLE_APPID = "YOUR_ADFURIKUN_APP_ID";

	/// <summary>
	/// 広告バナー表示
	/// </summary>
	public void ShowAdBanner(int position)
	{
		AdfurikunUtility.instance.showBannerAd (position);
	}
	
	/// <summary>
	/// 広告バナー非表示
	/// </summary>
	public void HideAdBanner(int position)
	{
		AdfurikunUtility.instance.hideBannerAd (position);
	}
	
	/// <summary>
	/// 広告インタースティシャル表示
	/// </summary>
	public void ShowAdInterstitial(int screenType)
	{
		Debug.Log ("ShowAdInterstitial screenType = " + screenType);
		// This component's GameObject is handed over together with screenType; that object also
		// carries AdfurikunIntersAdClose.
		AdfurikunUtility.instance.showIntersAd( this.gameObject, screenType);
	}
	
	/// <summary>
	/// 広告インタースティシャル表示閉じコールバック
	/// ここでアドフリクンの広告が閉じたときのご褒美処理を行う
	/// </summary>
	public void AdfurikunIntersAdClose(int screenType) {
		AnalyticsWrapper.analyticsTrackView ("Ad : AdfurikunIntersAdClose screenType:" + screenType);
		Debug.Log ("AdfurikunIntersAdClose screenType = " + screenType);
	}
	
	/// <summary>
	/// TapBox. Rectangle Bannerを初期化する.
	/// </summary>
	public void initializeRectangleBanner ()
	{
		Rect position;
		position = new Rect ();
		
		// Viewport point (1,0,0) maps to the right screen edge, so x is the screen width in
		// pixels; (0,1,0) likewise gives the height.
		float widthMax = Camera.main.ViewportToScreenPoint (Vector3.right).x; // 640に相当, 最大横幅
		float heightMax = Camera.main.ViewportToScreenPoint (Vector3.up).y; // 1008に相当, 最大縦幅
		
		// Each fraction scales a 640x1008 layout to the real screen; on 1080x1920 the ad lands at
		// 81,422.4 with size 939.6x844.8.
		position.x = widthMax * 0.075f; // 48 / 640
		position.y = heightMax * 0.220f; // 202 / 1008
		position.width = widthMax * 0.870f; // 560 / 640
		position.height = heightMax * 0.440f; // 364 / 1008
		
		AdfurikunUtility.instance.addCustomSizeAd (RECTANGLE_APPID, position.x, position.y, position.width, position.height);
		rectangleInitialized = true;
	}
	
	/// <summary>
	/// TapBox. Rectangle Bannerを表示する.
	/// </summary>
	public void ShowAdRectangleBanner ()
	{
		// Lazy setup: the first show also sets the flag, so later calls only show the ad.
		if (false == rectangleInitialized) {
			// 一度も初期化されていない場合、ここで初期化を行う.
			initializeRectangleBanner ();
		}
		
		AdfurikunUtility.instance.showCustomSizeAd (0);
	}
	
	/// <summary>
	/// TapBox. Rectangle Bannerを隠す.
	/// </summary>
	public void HideAdRectangleBanner ()
	{
		AdfurikunUtility.instance.hideCustomSizeAd (0);
	}
}
