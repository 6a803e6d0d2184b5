using UnityEngine;
using System.Collections;

/// <summary>
/// One slot of the collection grid: a released character shows its thumbnail, the others the
/// locked picture; the "new" mark shows while the character is released and not yet confirmed.
/// </summary>
public class CollectionChara : MonoBehaviour
{
	public SpriteRenderer _renderer;
	public SpriteRenderer _new;
	public Sprite _lockedSprite;

	[HideInInspector] public Character _character;

	public IEnumerator set(Character iCharacter)
	{
		_character = iCharacter;
		_new.enabled = _character._wasReleased && !_character._wasConfirmed;
		if (!_character._wasReleased) {
			_renderer.sprite = _lockedSprite;
			yield break;
		}
		// Bundles use the bare name; otherwise it comes from the NoDL_Textures folder, as the popup's detail picture.
		string aPath = _character._id + "_thumbnail";
		if (!MainCtrl.GetInstance()._useAssetBundle) {
			aPath = "NoDL_Textures/08_collection/" + aPath;
		}
		yield return StartCoroutine(MainCtrl.GetInstance().loadSprite(aPath, _renderer));
	}
}
