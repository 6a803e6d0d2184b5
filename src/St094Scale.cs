/*
 * Compares the weights of eight saucers with a fixed target set and plays the clear sound when
 * they first match.
 */
using UnityEngine;

public class St094Scale : MonoBehaviour
{
	[HideInInspector]
	public bool _wasOpen;
	public St094Saucer[] _saucer;

	Transform mTransform;
	// Use this for initialization
	void Start ()
	{
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void checkTrue()
	{
		bool prevIsOpen = _wasOpen;

		// Needs at least eight saucers; every index must hold its exact weight.
		_wasOpen = (_saucer[0]._weight == 5 && _saucer[1]._weight == 9 && _saucer[2]._weight == 4 && _saucer[3]._weight == 2 &&
		            _saucer[4]._weight == 14 && _saucer[5]._weight == 3 && _saucer[6]._weight == 10 && _saucer[7]._weight == 6);

		// Plays only when a mismatch turns into a match, so repeated checks on a solved scale stay
		// silent.
		if (_wasOpen && !prevIsOpen)
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
	}
}
