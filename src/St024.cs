/*
 * A stage whose clear state is _chars._wasOpen. Each frame the cover stays visible until the code
 * is solved. The light button flips isLiget, which shows or hides LigetButtonOff.
 */
using UnityEngine;

public class St024 : StageBase
{
	public St024Chars	_chars;
	public GameObject LigetButtonOn;
	public GameObject LigetButtonOff;

	public GameObject _cover;

	private bool isLiget;

	public override bool clearFlg()
	{
		return _chars._wasOpen;
	}

	protected override void Start()
	{
		base.Start();
		// ライトボタンのタップをactionLightButtonへ送る
		TouchUpCtrl aButton = LigetButtonOn.GetComponent<TouchUpCtrl>();
		aButton._RecvObject = gameObject;
		aButton._RecvMethod = "LightButton";
	}

	protected override void Update()
	{
		base.Update();
		// This runs after base.Update, so the cover follows the clear flag within the same frame.
		_cover.SetActive( !clearFlg() );
	}

	public void actionLightButton()
	{
		SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (5);
		// Each tap flips the stored state and plays sound effect 5.
		isLiget = !isLiget;
		LigetButtonOff.SetActive (isLiget);

	}

}
