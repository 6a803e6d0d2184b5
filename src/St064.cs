/*
 * Stage that shows the clear hole each frame while St064Buttons reports both digit phases solved.
 */
using UnityEngine;

public class St064 : StageBase 
{
	// Local value *****************************************************
    public St064Buttons _buttons;
    public override bool clearFlg(){return _buttons._wasOpen;}

	// unity method ****************************************************

	protected override void Update()
	{
        base.Update();
        _clearHole.SetActive(clearFlg());
	}
}
