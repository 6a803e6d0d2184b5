using UnityEngine;

public class St022 : StageBase {
	public St022ColorCircles	_ColorCircles;
	public GameObject	_cover;

	public override bool clearFlg(){
		return _ColorCircles._wasClear;
	}

	// Update is called once per frame
	protected override void Update () {
		base.Update();
		_cover.SetActive(!clearFlg());
	}
}
