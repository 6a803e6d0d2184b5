using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class St063 : StageBase 
{
	// Local value *****************************************************
	public St063Lever _lever;
    public GameObject _clearLamp;
    public override bool clearFlg() { return _lever._wasClear; }

	// unity method ****************************************************

	// when App start and level asset load finish, and StartGameButtonScene play finish
	protected override void Start()
	{
		base.Start();
	}

	protected override void Update()
	{
		base.Update();
        // The hole and the lamp both follow the lever state.
        _clearHole.SetActive(clearFlg());
        _clearLamp.SetActive(clearFlg());
	}

	// FadeInからstartGameAsync()が呼ばれmain loopが始まる時に一度だけ実行
	public override IEnumerator initializeAsync()
	{
		// Base initialization completes before this stage's own.
		yield return StartCoroutine(base.initializeAsync());

		Debug.Log("initialize St044");
	}

	// when change next scene, and destoryed object this scene. after FadeOut
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
