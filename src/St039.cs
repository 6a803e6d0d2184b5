/*
 * Clears the stage when the panel grid is solved, and shows the clear hole only then.
 */
using UnityEngine;

public class St039 : StageBase {

	public St039Panels _panels;
	
	public override bool clearFlg(){
		return _panels._wasOpen;
	}
	
	protected override void Update(){
		base.Update ();
		_clearHole.SetActive (clearFlg());
    }
	
}
