using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The collectable characters, read from Characters.xml; the released and confirmed flags are kept
/// in SaveData, a section for each character id.
/// </summary>
public class Characters : XMLSingleton<Characters>
{
	public Character[] List;
	public List<Character> _characters;

	protected override void Initialize()
	{
		_characters = new List<Character>(List);
		loadAll();
	}

	/// <summary>
	/// The character that clearing stage iStageNo releases, or null.
	/// </summary>
	public Character getCharacter(int iStageNo)
	{
		return _characters.Find(aChara => aChara._stageNo == iStageNo);
	}

	public Character getCharacter(string iId)
	{
		return _characters.Find(aChara => aChara._id == iId);
	}

	public void releaseCharacter(string iId)
	{
		Character aChara = getCharacter(iId);
		aChara._wasReleased = true;
		SaveData aSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		aSaveData.set(iId, Consts.SaveKey.CHARACTER_RELEASED, true);
		aSaveData.save();
	}

	public void confirm(string iId)
	{
		Character aChara = getCharacter(iId);
		aChara._wasConfirmed = true;
		SaveData aSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		aSaveData.set(iId, Consts.SaveKey.CHARACTER_CONFIRMED, true);
		aSaveData.save();
	}

	public void loadAll()
	{
		SaveData aSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		foreach(Character aChara in _characters) {
			aChara._wasReleased = aSaveData.get(aChara._id, Consts.SaveKey.CHARACTER_RELEASED, false);
			aChara._wasConfirmed = aSaveData.get(aChara._id, Consts.SaveKey.CHARACTER_CONFIRMED, false);
		}
	}
}
