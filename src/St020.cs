/*
 * Stage whose clear state follows the lever puzzle and which shows the inherited _clearHole object
 * while that puzzle is solved.
 */
using UnityEngine;
using System.Collections;

public class St020 : StageBase {
	public St020Lever	_lever;

	public override bool clearFlg(){
		return _lever._wasClear;
	}
	
	// Use this for initialization
	protected override void Start () {
		base.Start();
	}

	// Update is called once per frame
	protected override void Update () {
		base.Update();
		// Reading clearFlg every frame runs the lever's checkClear, which is also where the clear
		// sound is triggered.
		_clearHole.SetActive(clearFlg());
	}
	public override IEnumerator initializeAsync(){
		yield return StartCoroutine(base.initializeAsync());

		Debug.Log("initialize St006");
	}
	protected override void OnDestroy(){
		base.OnDestroy();
	}
}
