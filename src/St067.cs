/*
 * Stage that shows the clear hole each frame while St067Buttons reports every button correct.
 */
using UnityEngine;

public class St067 : StageBase 
{
	// Local value *****************************************************
    public St067Buttons _buttons;
    public override bool clearFlg(){return _buttons._wasOpen;}

	// unity method ****************************************************

	protected override void Update()
	{
        base.Update();
        _clearHole.SetActive(clearFlg());
	}
}
