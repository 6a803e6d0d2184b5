/*
 * Stage that counts as cleared once the slider's cover has moved past local x 1.
 */
using UnityEngine;

public class St021 : StageBase {
	public St021Slider	_slider;

	public override bool clearFlg(){
		return _slider._wasOpen;
	}
}
