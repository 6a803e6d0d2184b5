/*
 * Stage cleared when every lever gauge shows its target level, with _clearHole shown only while
 * clear. Calling clearFlg each frame also runs the lever's one-time clear sound.
 */
using UnityEngine;
using System.Collections;

public class St089 : StageBase {
	public St089Lever _lever;

	public override bool clearFlg() {
		return _lever._wasClear;
	}

	//======= UnityEvents =============//
	protected override void Start () { base.Start(); }
	protected override void Update() {
		base.Update();
		_clearHole.SetActive(clearFlg());
	}

	public override IEnumerator initializeAsync() {
		yield return StartCoroutine(base.initializeAsync());
	}

	protected override void OnDestroy() {
		base.OnDestroy();
	}
	//==================================//
}
