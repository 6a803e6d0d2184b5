/*
 * Five seconds after the splash starts, it loads the title scene in white and shows the footer
 * banner.
 */
using UnityEngine;

public class Sc01Splash : SceneBase {

	protected override void Start () {
		base.Start ();
		Debug.Log("Start");
		Invoke("startTitle", 5.0f);
	}

	void startTitle() {
		pMainCtrl.loadScene("Sc02Title", true, Color.white);
		AdvertisementManager.GetInstance().showFotterBanner();
	}
}
