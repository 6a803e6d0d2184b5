/*
 * Stage that hides its cover and lights the clear lamp while St061Chars reports the letters
 * solved; both are refreshed every frame from clearFlg.
 */
using UnityEngine;

public class St061 : StageBase 
{
	// Local value *****************************************************
    public St061Chars _chars;
    public GameObject _cover;
    public GameObject _clearLamp;
    public override bool clearFlg() { return _chars._wasOpen; }

	// unity method ****************************************************

	protected override void Update()
	{
        base.Update();
        _cover.SetActive(!clearFlg());
        _clearLamp.SetActive(clearFlg());
	}
}
