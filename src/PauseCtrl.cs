using UnityEngine;

/// <summary>
/// Pause overlay; opening it stops the game through Time.timeScale, and closing restores 1. Its
/// buttons continue, or leave for the title or the stage select.
/// </summary>
public class PauseCtrl : MonoBehaviour
{
	[HideInInspector]
	public bool _isOpened;

	public GameObject _objects;
	public Transform _btnTitle;
	public Transform _btnContinue;
	public Transform _btnSelect;

	private TouchManager mTouchManager;
	private MainCtrl mMainCtrl;

	// 初期化.
	public void init(Sc03Main iSceneCtrl)
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		mMainCtrl = SingletonMonoBehaviour<MainCtrl>.GetInstance();

		close();
	}

	// 表示.
	public void open()
	{
		_objects.SetActive(true);
		Time.timeScale = 0.0f;
		_isOpened = true;
	}

	// 非表示.
	public void close()
	{
		_objects.SetActive(false);
		Time.timeScale = 1.0f;
		_isOpened = false;
	}

	private void Update()
	{
		// The buttons belong to the open overlay.
		if (!_isOpened)
		{
			return;
		}

		if (mTouchManager.IsTapped(_btnContinue))
		{
			close();
		}
		else if (mTouchManager.IsTapped(_btnTitle))
		{
			close();
			mMainCtrl.loadScene(Consts.Scene.TITLE, true);
		}
		else if (mTouchManager.IsTapped(_btnSelect))
		{
			close();
			mMainCtrl.loadScene(Consts.Scene.SELECT, true);
		}
	}
}
