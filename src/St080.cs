/*
 * Stage cleared when the character panel reports open, with the cover shown each frame until then.
 * Each of the four light buttons toggles one flag and two light objects, and clearFlg does not
 * read those flags.
 */
using UnityEngine;

public class St080 : StageBase
{
	public St080Chars _chars;
	public GameObject _cover;
	public GameObject[] _redLight, _blueLight;
	public bool[] lightOn = new bool[4];
	public GameObject[] _lightButtons = new GameObject[4];

	/// <summary>
	/// Each light button sends its tap to actionLightButton0 to 3 through its TouchUpCtrl.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		for(int i=0; i<_lightButtons.Length; i++) {
			TouchUpCtrl aButton = _lightButtons[i].GetComponent<TouchUpCtrl>();
			aButton._RecvObject = gameObject;
			aButton._RecvMethod = "LightButton" + i;
			aButton._ActionCamera = Camera.main;
		}
	}
	public override bool clearFlg()
	{
		return _chars._wasOpen;
	}
	protected override void Update()
	{
		base.Update();
		// This runs every frame, so the cover comes back if a dial is moved off the answer.
		_cover.SetActive(!clearFlg());
	}
	/// <summary>
	/// Button 0 drives red lights 0 and 1, and buttons 1 to 3 drive blue lights 0-1, 2-3 and 4-5,
	/// so _redLight needs two entries and _blueLight six.
	/// </summary>
	public void actionLightButton0() {
		lightOn[0] = !lightOn[0];
		_redLight[0].SetActive(lightOn[0]);
		_redLight[1].SetActive(lightOn[0]);
		SoundManager.GetInstance().PlaySE(SE.LIGHT);
	}
	public void actionLightButton1() {
		lightOn[1] = !lightOn[1];
		_blueLight[0].SetActive(lightOn[1]);
		_blueLight[1].SetActive(lightOn[1]);
		SoundManager.GetInstance().PlaySE(SE.LIGHT);
	}
	public void actionLightButton2() {
		lightOn[2] = !lightOn[2];
		_blueLight[2].SetActive(lightOn[2]);
		_blueLight[3].SetActive(lightOn[2]);
		SoundManager.GetInstance().PlaySE(SE.LIGHT);
	}
	public void actionLightButton3() {
		lightOn[3] = !lightOn[3];
		_blueLight[4].SetActive(lightOn[3]);
		_blueLight[5].SetActive(lightOn[3]);
		SoundManager.GetInstance().PlaySE(SE.LIGHT);
	}
}
