/*
 * Runs a stage whose clear state comes from the lever puzzle, showing the clear hole only while
 * the levers are right. Tapping the rabbit once plays a sound and swaps in rabbitSprite; later
 * taps do nothing.
 */
using UnityEngine;
using System.Collections;

public class St033 : StageBase {
	public St033Lever _lever;
	public GameObject _rabbit;
	public Sprite rabbitSprite;

	private bool _wasTapRabbit;

	public override bool clearFlg() {
		return _lever._wasClear;
	}

	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
		// Reading clearFlg polls St033Lever.checkClear every frame, which is also where that class
		// plays its clear sound.
		_clearHole.SetActive(clearFlg());
		if (!_wasTapRabbit && pTouchManager.IsTapped(_rabbit.transform)) {
			SoundManager.GetInstance().PlaySE(30);
			_wasTapRabbit = true;
			_rabbit.GetComponent<SpriteRenderer>().sprite = rabbitSprite;
		}
	}

	public override IEnumerator initializeAsync() {
		yield return StartCoroutine(base.initializeAsync());
		Debug.Log("initialize St006");
	}

	protected override void OnDestroy () {
		base.OnDestroy();
	}
}
