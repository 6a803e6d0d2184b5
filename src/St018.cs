using UnityEngine;

public class St018 : StageBase {
	public St018BallStopper	_ballStopper;
	public GameObject		_cover;

	public override bool clearFlg(){
		// The cover shows only while the ball stopper is unsolved.
		return _ballStopper._wasOpen;
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
		_cover.SetActive(clearFlg() == false);
	}
}
