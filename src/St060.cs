/*
 * Stage counted as cleared while every St060Buttons digit matches; it shows the clear hole each
 * frame and on destruction stops sound 41, which St060RotateTable starts looping.
 */
using UnityEngine;

public class St060 : StageBase 
{
	// Local value *****************************************************
    public St060Buttons _buttons;
    public override bool clearFlg(){return _buttons._wasOpen;}

	// unity method ****************************************************

	protected override void Update()
	{
        base.Update();
        _clearHole.SetActive(clearFlg());
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (SingletonMonoBehaviour<SoundManager>.GetInstance() != null)
		{
			SingletonMonoBehaviour<SoundManager>.GetInstance().StopSE(41);
		}
	}
}
