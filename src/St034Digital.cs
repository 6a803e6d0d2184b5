/*
 * Lets the player toggle the segments of a digit display and opens when exactly the segments in
 * _answerDigitalsOn are lit. Tapping a segment in _digitals flips the object at the same index in
 * _digitalsOn, and every tap rechecks the answer.
 */
using UnityEngine;

public class St034Digital : MonoBehaviour {
	public Transform[] _digitals = new Transform[7];
	public GameObject[] _digitalsOn = new GameObject[7];
	/// <summary>
	/// Entries must be the same objects as in _digitalsOn, since the check compares references.
	/// </summary>
	public GameObject[] _answerDigitalsOn = new GameObject[4];

	[HideInInspector]
	public bool _wasOpen;

	private TouchManager mTouchManager;

	// Use this for initialization
	void Start () {
		mTouchManager = TouchManager.GetInstance();
		foreach (GameObject digitalOn in _digitalsOn) {
			digitalOn.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		Transform wkTapTr = mTouchManager.TappedTransform();
		if (wkTapTr != null) {
			for (int i = 0; i < _digitals.Length; i++) {
				if (wkTapTr == _digitals[i]) {
					_digitalsOn[i].SetActive(!_digitalsOn[i].activeSelf);
					SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLICK);
					checkAnswer();
				}
			}
		}
	}

	void checkAnswer() {
		int wkCnt = 0;
		int wkDigitalCnt = 0;
		for (int i = 0; i < _digitalsOn.Length; i++) {
			if (_digitalsOn[i].activeSelf) wkDigitalCnt++;
			for (int j = 0; j < _answerDigitalsOn.Length; j++) {
				if (_digitalsOn[i].activeSelf && _digitalsOn[i] == _answerDigitalsOn[j]) {
					wkCnt++;
				}
			}
		}
		// Both counts must match, so extra lit segments fail: with four answer segments plus one
		// other lit, wkCnt is 4 but wkDigitalCnt is 5.
		_wasOpen = wkCnt == _answerDigitalsOn.Length && wkCnt == wkDigitalCnt;
		// The clear sound plays on every tap that leaves the display correct; _wasOpen keeps its
		// value until the next tap.
		if (_wasOpen) SoundManager.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
	}
}
