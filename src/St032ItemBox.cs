/*
 * Hides its object when tapped, but only while the nine panels of _panelScreen show the pattern in
 * _openNos.
 */
using UnityEngine;

public class St032ItemBox : MonoBehaviour {
	public int _openNo = 1;
	public St032PanelScreen _panelScreen;

	/// <summary>
	/// One child index per panel, in panel order, as checked by St032PanelScreen.checkPanelNo.
	/// </summary>
	private int[] _openNos = new int[]{2, 2, 3, 2, 3, 3, 3, 3, 3};

	private TouchManager mTouchManager;
	private Transform mTransform;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (_panelScreen.checkPanelNo(_openNos) && mTouchManager.IsTapped(mTransform)) {
			gameObject.SetActive(false);
		}
	}
}
