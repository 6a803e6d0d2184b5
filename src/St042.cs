/*
 * Stage controller that is cleared when the flower panel reports solved, with the clear hole shown
 * only then.
 */
using UnityEngine;

public class St042 : StageBase {

	public St042FlowerPanel	_flowerPanel;
	
	public override bool clearFlg(){
		return _flowerPanel._wasOpen;
	}
	
	protected override void Update(){
		base.Update ();
		_clearHole.SetActive (clearFlg());
    }
	
}
