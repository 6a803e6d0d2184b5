/*
 * Lever puzzle in which tapping lever i steps gauge level i from 0 to 9 and back to 0, then
 * updates its gauge sprite. The cover is hidden once all levels equal _trueLevels, and _wasClear
 * runs checkClear again on every read.
 */
using UnityEngine;
public class St089Lever : MonoBehaviour {
	public Transform[] _levers;
	public St089Gauge[] _gauge;
	public int[] _trueLevels = new int[] {6, 0, 3, 5};
	public GameObject _cover;
	[HideInInspector] public int[] _gaugeLevels = new int[4];
	private TouchManager mTouchManager;
	private bool isClearSE;
	[HideInInspector] public bool _wasClear {
		get { return checkClear (); }
	}

	//======= UnityEvents =============//
	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}
	private void Update()
	{
		Transform tapped = mTouchManager.TappedTransform();
		if(tapped == null) { return; }
		
		// _levers must not be longer than _gauge, _gaugeLevels or _trueLevels, and each gauge
		// needs ten sprites.
		for(int i=0; i<_levers.Length; i++)
		{
			if(tapped == _levers[i]) {
				SoundManager.GetInstance().PlaySE(SE.TAP_FRAME);
				_gaugeLevels[i]++;
				if(_gaugeLevels[i] > 9) {
					_gaugeLevels[i] = 0;
				}
				_gauge[i].levelChange(_gaugeLevels[i]);
				_cover.SetActive(!checkClear());
			}
		}
	}
	//==================================//

	//======== my method ===============//

	/// <summary>
	/// 正解座標にレバーがあるか確認.
	/// </summary>
	private bool checkClear()
	{
		for(int i=0; i<_levers.Length; i++)
		{
			if(_gaugeLevels[i] != _trueLevels[i])
			{
				// The flag is armed on a mismatch, so TRUE_DOT plays once, on the first successful
				// check after a failure.
				isClearSE = true;
				return false;
			}
		}
		if(isClearSE)
		{
			isClearSE = false;
			SoundManager.GetInstance().PlaySE(SE.TRUE_DOT);
		}
		return true;
	}
	//==================================//
}
