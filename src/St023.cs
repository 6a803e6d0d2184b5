using UnityEngine;

public class St023 : StageBase {
	public St023Dial	_dial;
	public GameObject	_cover;

	public override bool clearFlg(){
		return _dial._wasOpen;
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
		// The cover hides only once the dial is solved.
		_cover.SetActive(clearFlg() == false);
	}
}
