using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the stages: hands them the singletons and the main scene in Start, and leaves the stage
/// through _clearHole, a tap on which shows the clear once clearFlg() holds.
/// </summary>
public class StageBase : MonoBehaviour
{
	public GameObject _clearHole;
	public GameObject _bgi;

	protected Sc03Main pSceneCtrl;
	protected SoundManager pSoundManager;
	protected TouchManager pTouchManager;

	protected virtual void Start()
	{
		pSceneCtrl = FindObjectOfType<Sc03Main>();
		pSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		pTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}

	protected virtual void Update()
	{
		if(clearFlg() && pTouchManager.IsTapped(_clearHole.transform)) {
			pSceneCtrl.showClear();
		}
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual IEnumerator initializeAsync()
	{
		yield break;
	}

	/// <summary>
	/// A stage with no rule of its own is left by its hole alone.
	/// </summary>
	public virtual bool clearFlg()
	{
		return true;
	}
}
