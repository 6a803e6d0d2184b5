/*
 * Builds the character collection screen and handles taps on it. initializeAsync copies _baseRes
 * nine times into a 3x3 grid under _page1 and loads each cell's character in turn. It then
 * destroys the template. Update opens the popup for a tapped, released character and marks it
 * confirmed. In debug mode, two keys rewrite the saved character flags and reload the scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Sc06Collection : SceneBase
{
	private const int CHARA_CNT = 9;
	public Transform _btnHome;
	public GameObject _baseRes;
	public CollectionPopup _popup;
	public Transform _page1;

	private Characters mCharacters;
	private CollectionChara[] mCharas;

	protected override void Start()
	{
		base.Start();
	}

	public override IEnumerator initializeAsync()
	{
		yield return base.StartCoroutine( base.initializeAsync() );
		mCharacters = SingletonMonoBehaviour<Characters>.GetInstance();
		this.mCharas = new CollectionChara[ CHARA_CNT ];
		// Column is index % 3, giving x = -2, 0 or 2; row is index / 3, giving y = 3.4, 0.8 or
		// -1.8. For example, index 5 lands at (2, 0.8).
		for ( int aIndex = 0; aIndex < CHARA_CNT; aIndex++ ) {
			GameObject aInstant = GameObject.Instantiate( _baseRes );
			aInstant.transform.parent = this._page1;
			aInstant.transform.localPosition = new Vector3( -2.0f + ( aIndex % 3 ) * 2.0f, 3.4f + ( aIndex % 9 / 3 ) * -2.6f, 0.0f );
			aInstant.transform.localScale = Vector3.one;
			aInstant.name = "chara" + ( aIndex + 1 );
			mCharas[ aIndex ] = aInstant.GetComponent<CollectionChara>();
			// Each cell's set coroutine finishes before the next cell is created, so the grid
			// fills one cell at a time.
			yield return base.StartCoroutine( mCharas[ aIndex ].set( mCharacters.getCharacter( "chara" + ( aIndex + 1 ) ) ) );
		}
		// The template is destroyed only after all copies exist, because every Instantiate call
		// above clones it.
		UnityEngine.Object.Destroy( this._baseRes );
	}

	private void Update()
	{
		if ( pTouchManager.IsTapped( _btnHome ) ) {
			pMainCtrl.loadScene( "Sc02Title" );
		}

		// While initializeAsync builds the grid, the array and its later slots are still null.
		if ( pTouchManager.IsTapped() && mCharas != null ) {
			for ( int i = 0; i < CHARA_CNT; i++ ) {
				// The first tapped cell ends the search even when it opens nothing, for example
				// when its character is not released or the popup is already open.
				if ( mCharas[ i ] != null && pTouchManager.IsTapped( mCharas[ i ].transform ) ) {
					if ( mCharas[ i ]._character != null && mCharas[ i ]._character._wasReleased && !this._popup._isOpened ) {
						this._popup.open( mCharas[ i ]._character, mCharas[ i ].transform.position );
						// Confirming on first open also hides that cell's "new" badge; later opens
						// skip this step.
						if ( !mCharas[ i ]._character._wasConfirmed ) {
							mCharacters.confirm( mCharas[ i ]._character._id );
							mCharas[ i ]._new.enabled = false;
						}
					}
					break;
				}
			}
		}

		//debug
		if ( pMainCtrl._isDebugMode ) {
			if ( Input.GetKeyDown( KeyCode.A ) ) {//‘S‹CŽ
				for ( int i = 0; i < CHARA_CNT; i++ ) {
					// Releases all nine characters, reloads the data and restarts the scene so the
					// grid is rebuilt from the new state.
					mCharacters.releaseCharacter( "chara" + ( i + 1 ) );
				}
				mCharacters.loadAll();
				pMainCtrl.loadScene( "Sc06Collection" );
			}
			if ( Input.GetKeyDown( KeyCode.D ) ) {//DATA REMOVE
				for ( int i = 0; i < CHARA_CNT; i++ ) {
					// Clears both saved flags for every character and saves before reloading, so
					// the reset persists.
					pSaveData.set( "chara" + ( i + 1 ), "CHARACTER_RELEASED", false );
					pSaveData.set( "chara" + ( i + 1 ), "CHARACTER_CONFIRMED", false );
				}
				pSaveData.save();
				mCharacters.loadAll();
				pMainCtrl.loadScene( "Sc06Collection" );
			}
		}
	}

	private Vector3 s2w( Vector3 iScreenPoint )
	{
		return Camera.main.ScreenToWorldPoint( iScreenPoint );
	}
}
