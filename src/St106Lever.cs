using UnityEngine;

/// <summary>
/// Combination lock whose size comes from _trueLevels. Start finds children named number0, number1
/// and so on, each carrying an St106Gauge. Each tap clicks, steps that gauge and wraps it. Once all
/// levels match, the lock latches clear, lights _ClearLamp, plays a sound once and slides itself
/// left.
/// </summary>
public class St106Lever : MonoBehaviour
{
	public GameObject _ClearLamp;

	public int[] _trueLevels;

	private Transform[] _levers;

	private int[] _gaugeLevels;

	private St106Gauge[] _gauge;

	private bool mWasClear;

	private TouchManager mTouchManager;

	private bool isClearSE = true;

	[HideInInspector]
	public bool _wasClear => mWasClear;

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		_levers = new Transform[_trueLevels.Length];
		_gaugeLevels = new int[_trueLevels.Length];
		_gauge = new St106Gauge[_trueLevels.Length];
		for (int i = 0; i < _trueLevels.Length; i++)
		{
			// Every numberN child must exist and carry an St106Gauge, or the next line fails.
			_levers[i] = transform.FindChild("number" + i);
			_gauge[i] = _levers[i].GetComponent<St106Gauge>();
		}
	}

	private void Update()
	{
		// Once clear, taps are ignored, so the solved state stays fixed.
		if (mWasClear)
		{
			return;
		}
		Transform tapped = mTouchManager.TappedTransform();
		if (tapped != null)
		{
			for (int i = 0; i < _levers.Length; i++)
			{
				if (tapped == _levers[i])
				{
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
					_gaugeLevels[i]++;
					// Wraps using the first gauge's sprite count. With 8 sprites, level 7 steps to
					// 0.
					if (_gaugeLevels[i] > _gauge[0].level.Length - 1)
					{
						_gaugeLevels[i] = 0;
					}
					_gauge[i].levelChange(_gaugeLevels[i]);
					_ClearLamp.SetActive(checkClear());
				}
			}
		}
	}

	private bool checkClear()
	{
		for (int i = 0; i < _levers.Length; i++)
		{
			if (_gaugeLevels[i] != _trueLevels[i])
			{
				isClearSE = true;
				return false;
			}
		}
		if (isClearSE)
		{
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(6);
		}
		// Latches the value that _wasClear reports. After a one-second delay the object slides to
		// local x -8 over one second.
		mWasClear = true;
		iTween.MoveTo(gameObject, iTween.Hash("x", -8, "time", 1f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		return true;
	}
}
