/*
 * Lever puzzle: each lever holds a step from 0 to 7 drawn as a z rotation of -45° per step. Each
 * tap turns a lever one step. The cover is hidden and _wasClear set while all levers match
 * _trueAngles.
 */
using UnityEngine;

public class St006Lever : MonoBehaviour
{
	[HideInInspector]
	public bool _wasClear;
	public GameObject _cover;
	public Transform[] _levers;
	
	/// <summary>
	/// Target steps by lever index; checkClear reads one per lever, so _levers can't be longer than
	/// this array.
	/// </summary>
	public int[] _trueAngles = { 2, 0, 3, 3, 0, 6, 1, 1 };
	/// <summary>
	/// Every lever starts at step 4, which is -180°.
	/// </summary>
	int[] mAngles = { 4, 4, 4, 4, 4, 4, 4, 4, 4 };

	TouchManager mTouchManager;

	void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		
		for ( int i = 0; i < _levers.Length; i++ ) {
			var angle = _levers[ i ].eulerAngles;
			// For example, step 3 gives z = -135.
			angle.z = -45.0f * this.mAngles[ i ];
			_levers[ i ].eulerAngles = angle;
		}
	}
	
	void Update ()
	{
		Transform aTransform = mTouchManager.TappedTransform();
		if ( aTransform == null ) { return; }
		for ( int i = 0; i < _levers.Length; i++ ) {
			if ( aTransform == _levers[ i ] ) {
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( SE.LEVER );
				this.mAngles[ i ]++;
				// Step 7 wraps to 0, so eight taps bring a lever back to where it started.
				if ( this.mAngles[ i ] == 8 ) {
					this.mAngles[ i ] = 0;
				}
				var angle = this._levers[ i ].eulerAngles;
				angle.z = -45.0f * this.mAngles[ i ];
				_levers[ i ].eulerAngles = angle;
				_cover.SetActive( !this.checkClear() );

				// The clear sound plays on every tap that leaves all levers matched, and moving a
				// lever off target sets _wasClear back to false.
				if ( this.checkClear() ) {
					this._wasClear = true;
					SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( SoundManager.SEID.CLEAR );
				} else {
					_wasClear = false;
				}
				break;
			}
		}
	}

	bool checkClear()
	{
		for ( int i = 0; i < this._levers.Length; i++ ) {
			if ( this.mAngles[ i ] != this._trueAngles[ i ] ) {
				return false;
			}
		}

		return true;
	}
}
