/*
 * Stage controller that is cleared when _flickBalls reports _wasOpen, with the clear hole shown
 * only then.
 */
using UnityEngine;

public class St043 : StageBase {

	public St043FlickBalls	_flickBalls;
	
	public override bool clearFlg(){
		return _flickBalls._wasOpen;
	}
	
	protected override void Update(){
		base.Update ();
		_clearHole.SetActive (clearFlg());
    }
	
}
