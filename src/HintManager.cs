using UnityEngine;
using System.Collections;

/// <summary>
/// The hints of the main scene: HintCtrl is its view, and the hint credits are kept in SaveData.
/// A credit is spent each time a hint opens; the ads add them.
/// </summary>
public class HintManager : SingletonMonoBehaviour<HintManager>
{
	private const string KEY_HINT_CREDIT = "HINT_CREDIT";

	public HintCtrl _hintCtrl;

	private int mAddHintValue = 0;

	public void setup(Sc03Main iSceneCtrl)
	{
		_hintCtrl.init(iSceneCtrl);
	}

	public IEnumerator load()
	{
		return _hintCtrl.load();
	}

	public bool existHint()
	{
		return _hintCtrl.existHint();
	}

	public void open()
	{
		_hintCtrl.open();
	}

	public bool isOpen()
	{
		return _hintCtrl._isOpened;
	}

	/// <summary>
	/// True when a credit was there, and spends it.
	/// </summary>
	public bool consumeCredit()
	{
		int aCredit = getCredit();
		if(aCredit <= 0) {
			return false;
		}
		setCredit(aCredit - 1);
		return true;
	}

	public void addHintCredit(int iValue)
	{
		mAddHintValue = iValue;
		setCredit(getCredit() + iValue);
	}

	/// <summary>
	/// The credits that the last addHintCredit added.
	/// </summary>
	public int getAddHintValue()
	{
		return mAddHintValue;
	}

	private int getCredit()
	{
		return SingletonMonoBehaviour<SaveData>.GetInstance().get(DataKey.PUBLIC, KEY_HINT_CREDIT, 0);
	}

	private void setCredit(int iCredit)
	{
		SaveData aSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		aSaveData.set(DataKey.PUBLIC, KEY_HINT_CREDIT, iCredit);
		aSaveData.save();
	}
}
