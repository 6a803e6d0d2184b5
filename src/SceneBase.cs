using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the scene controllers: hands them the singletons in Start and starts their
/// initializeAsync.
/// </summary>
public class SceneBase : MonoBehaviour
{
	protected MainCtrl pMainCtrl;
	protected SaveData pSaveData;
	protected SoundManager pSoundManager;
	protected TouchManager pTouchManager;

	protected virtual void Start()
	{
		pMainCtrl = SingletonMonoBehaviour<MainCtrl>.GetInstance();
		pSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		pSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		pTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

		StartCoroutine(initializeAsync());
	}

	protected virtual void OnGUI()
	{
	}

	public virtual IEnumerator initializeAsync()
	{
		yield break;
	}
}
