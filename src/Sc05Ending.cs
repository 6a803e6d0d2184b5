/*
 * Plays the ending as a tap-driven slideshow of four sprites, then sends the player back to the
 * title scene. Start hides every child SpriteRenderer except the first slide and launches
 * playEnding. playEnding runs three queued transitions, each started by a tap. It then waits for
 * taps on the last slide to step through an optional review prompt and a share prompt. crossFade
 * and fadeLight both set mIsFading while they run, and the key handler in _Update checks it so a
 * new transition cannot start over one still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Sc05Ending : SceneBase
{
	/// <summary>
	/// Slides in the order they are shown; playEnding reads indices 0 to 3, so at least four must
	/// be assigned.
	/// </summary>
	public SpriteRenderer[] _edSprites = new SpriteRenderer[4];
	public SpriteRenderer _curtain;

	/// <summary>
	/// Index of the slide shown now and the next one to show; only the key handler in _Update moves
	/// them.
	/// </summary>
	private int mNowNo;
	private int mTgtNo;
	private bool mIsFading;
	private bool isDialogAnswered;

	protected override void Start()
	{
		base.Start();
		pSoundManager.PlayBGM( 5 );
		_curtain.gameObject.SetActive( false );

		// Disabling every child renderer first means only slide 0 is visible when the ending
		// starts; the transitions re-enable later slides.
		var ren = base.GetComponentsInChildren<SpriteRenderer>();
		foreach ( var item in ren ) {
			item.enabled = false;
		}
		_edSprites[ 0 ].enabled = true;
		mNowNo = 0;
		mTgtNo = 1;
		base.StartCoroutine( this.playEnding() );
	}

	private void callbackSelected(bool iFlg)
	{
		this.isDialogAnswered = true;
	}

	private IEnumerator playEnding()
	{
		// Queued as iterator objects so each transition only begins once its tap arrives; creating
		// the iterator runs none of its body.
		Queue<IEnumerator> aIterators = new Queue<IEnumerator>();
		aIterators.Enqueue( this.crossFade( _edSprites[ 0 ], _edSprites[ 1 ], 0.0125f ) );
		aIterators.Enqueue( this.fadeLight( _edSprites[ 1 ], _edSprites[ 2 ] ) );
		aIterators.Enqueue( this.crossFade( _edSprites[ 2 ], _edSprites[ 3 ], 0.0125f ) );

		while ( aIterators.Count > 0 ) {
			while ( !pTouchManager.IsTapped() ) {
				yield return 0;
			}
			// Waiting on the nested coroutine keeps taps made during a transition from starting
			// the next one early.
			yield return StartCoroutine( aIterators.Dequeue() );
		}

		while ( !pTouchManager.IsTapped( _edSprites[ 3 ].transform ) ) {
			yield return 0;
		}

		// The review prompt is shown only if MainCtrl reports no review yet; either way one more
		// tap on the last slide is needed per prompt.
		if ( !SingletonMonoBehaviour<MainCtrl>.GetInstance().IsDidReview ) {
			SingletonMonoBehaviour<ReviewView>.GetInstance().ViewReview( null );
			// Yielding one frame lets the tap that opened the prompt pass before the next tap is
			// awaited.
			yield return 0;
			while ( !pTouchManager.IsTapped( _edSprites[ 3 ].transform ) ) {
				yield return 0;
			}
		}

		SingletonMonoBehaviour<ReviewView>.GetInstance().ViewShare( null );
		yield return 0;
		while ( true ) {
			if ( pTouchManager.IsTapped( _edSprites[ 3 ].transform ) ) {
				break;
			}
			yield return 0;
		};

		SingletonMonoBehaviour<MainCtrl>.GetInstance().loadScene( "Sc02Title", true );
	}

	//debug “囎Ž

	private void _Update()
	{
		if ( mIsFading ) {
			return;
		}
		if ( Input.GetKeyDown( KeyCode.Space ) ) {//ƒNƒƒXƒtƒF
			// Starts a cross-fade, then moves the indices one slide ahead, wrapping the target
			// back to 0 after the last slide.
			base.StartCoroutine( this.crossFade( _edSprites[ mNowNo ], _edSprites[ mTgtNo ], 0.025f ) );
			mNowNo = mTgtNo;
			mTgtNo++;
			if ( mTgtNo >= _edSprites.Length ) {
				mTgtNo = 0;
			}
		} else if ( Input.GetKeyDown( KeyCode.B ) ) {//ƒtƒF[ƒhƒCƒ“ƒAƒEƒg
			base.StartCoroutine( this.fadeLight( _edSprites[ mNowNo ], _edSprites[ mTgtNo ] ) );
			mNowNo = mTgtNo;
			mTgtNo++;
			if ( mTgtNo >= _edSprites.Length ) {
				mTgtNo = 0;
			}
		}
	}

	/// <summary>
	/// Swaps iFrom for iTo under a white flash, zooming iFrom while the screen fades out.
	/// </summary>
	private IEnumerator fadeLight( SpriteRenderer iFrom, SpriteRenderer iTo )
	{
		mIsFading = true;
		iFrom.enabled = true;
		iTo.enabled = false;
		var ren = iTo.GetComponentsInChildren<SpriteRenderer>();
		foreach ( var item in ren ) {
			item.enabled = false;
		}

		// Not awaited: zoomIn keeps growing iFrom until iFrom.enabled turns false just after the
		// fade-out, and then restores its scale.
		base.StartCoroutine( this.zoomIn( iFrom ) );
		yield return base.StartCoroutine( pMainCtrl.fadeOutLight( 45.0f, Color.white ) );
		iFrom.enabled = false;
		iTo.enabled = true;
		// Children of iTo were hidden above and are shown again only once the screen is fully
		// white.
		ren = iTo.GetComponentsInChildren<SpriteRenderer>();
		foreach ( var item in ren ) {
			item.enabled = true;
		}
		yield return base.StartCoroutine( pMainCtrl.fadeInLight( 45.0f, Color.white ) );

		mIsFading = false;
	}

	/// <summary>
	/// Multiplies the scale by 1.02 each frame while the renderer stays enabled, so growth
	/// compounds (after 35 frames about 2x), then restores the starting scale.
	/// </summary>
	public IEnumerator zoomIn( SpriteRenderer iRenderer )
	{
		Vector3 aDefaultScale = iRenderer.transform.localScale;
		while ( iRenderer.enabled ) {
			iRenderer.transform.localScale *= 1.02f;
			yield return 0;
		}
		iRenderer.transform.localScale = aDefaultScale;
	}

	/// <summary>
	/// Fades iFadeOut and its child renderers to transparent while iFadeIn and its children fade
	/// in, stepping alpha by iSpeed each frame.
	/// </summary>
	public IEnumerator crossFade( SpriteRenderer iFadeOut, SpriteRenderer iFadeIn, float iSpeed = 0.025f )
	{
		mIsFading = true;
		var aFadeOutList = new List<SpriteRenderer>();
		
		foreach ( var item in iFadeOut.GetComponentsInChildren<SpriteRenderer>() ) {
			aFadeOutList.Add( item );
		}
		aFadeOutList.Add( iFadeOut );

		var aFadeInList = new List<SpriteRenderer>();
		
		foreach ( var item in iFadeIn.GetComponentsInChildren<SpriteRenderer>() ) {
			aFadeInList.Add( item );
		}
		aFadeInList.Add( iFadeIn );

		foreach ( var aOut in aFadeOutList ) {
			aOut.enabled = true;
		}
		foreach ( var aIn in aFadeInList ) {
			aIn.enabled = true;
		}

		var aColorOut = iFadeOut.color;
		var aColorIn = iFadeIn.color;
		aColorOut.a = 1.0f;
		aColorIn.a = 0.0f;

		// With iSpeed 0.0125, alpha goes from 1 to 0 in about 80 frames. The colors are applied
		// before the end check, so the final fully faded values are drawn.
		while ( true ) {
			foreach ( var aOut in aFadeOutList ) {
				aOut.color = aColorOut;
			}
			foreach ( var aIn in aFadeInList ) {
				aIn.color = aColorIn;
			}
			if ( aColorOut.a <= 0.0f && aColorIn.a >= 1.0f ) {
				break;
			}
			aColorOut.a -= iSpeed;
			aColorIn.a += iSpeed;
			yield return 0;
		}

		// Outgoing renderers get their color reset to opaque white and are disabled, so a later
		// fade can reuse them from a clean state.
		foreach ( var aOut in aFadeOutList ) {
			aOut.color = Color.white;
			aOut.enabled = false;
		}

		mIsFading = false;
	}
}
