using UnityEngine;

public class St019 : StageBase {
	public St019Scale	_scale;
	public GameObject	_cover;

	public override bool clearFlg(){
		return _scale._wasOpen;
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
		// The cover hides only once the scale is balanced.
		_cover.SetActive(!clearFlg());
	}
}
