/*
 * Stage controller that is cleared once the open button has been tapped; the cover stays shown
 * until then.
 */
using UnityEngine;

public class St041 : StageBase {

	public St041OpenButton	_openButton;
	public GameObject		_cover;
	
	public override bool clearFlg(){
		return _openButton._wasOpen;
	}
	
	protected override void Update(){
		base.Update ();
		_cover.SetActive (!clearFlg());
    }
	
}
