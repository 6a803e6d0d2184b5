/*
 * Stage whose cover stays shown until St066TV reports every round answered, refreshed each frame.
 */
using UnityEngine;

public class St066 : StageBase 
{
	// Local value *****************************************************
	public St066TV _tv;
    public override bool clearFlg() { return _tv._wasOpen; }

    public GameObject _cover;

	// unity method ****************************************************

	protected override void Update()
	{
        base.Update();
        _cover.SetActive(!clearFlg());
	}
}
