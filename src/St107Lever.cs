using UnityEngine;

/// <summary>
/// Dial puzzle in which tapping lever i clicks and steps its gauge level by one, wrapping after 9.
/// It then updates the gauge and hides _cover while every level equals _trueLevels.
/// </summary>
public class St107Lever : MonoBehaviour
{
	public GameObject _cover;

	public Transform[] _levers;

	public St107Gauge[] _gauge;

	private TouchManager mTouchManager;

	public int[] _trueLevels = new int[4] { 6, 0, 3, 5 };

	private int[] _gaugeLevels = new int[4];

	private bool isClearSE;

	[HideInInspector]
	public bool _wasClear => checkClear();

	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}

	private void Update()
	{
		Transform tapped = mTouchManager.TappedTransform();
		if (tapped != null)
		{
			for (int i = 0; i < _levers.Length; i++)
			{
				if (tapped == _levers[i])
				{
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
					_gaugeLevels[i]++;
					// Levels run from 0 to 9, so each gauge needs at least ten sprites.
					if (_gaugeLevels[i] > 9)
					{
						_gaugeLevels[i] = 0;
					}
					_gauge[i].levelChange(_gaugeLevels[i]);
					_cover.SetActive(!checkClear());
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
				// A mismatch re-arms the clear sound, so it plays again the next time all levels
				// match.
				isClearSE = true;
				return false;
			}
		}
		if (isClearSE)
		{
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
		return true;
	}
}
