/*
 * Holds the localized string table loaded as an XML singleton, indexes it by code and returns text
 * in the active language. Initialize builds the dictionary from List and registers with SaveData,
 * whose load call then picks the language. Lookups therefore need Initialize to have run first.
 * OnDestroy unregisters the same key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameStrings : XMLSingleton<GameStrings>, ISaveLoad
{
	private const string SAVE_KEY = "GAMESTRINGS";
	private const string KEY_LANGUAGE = "Language";
	
	public bool _IsTestMode;
	public GameLanguage _TestLaunguage;
	public GameLanguage _DefaultLanguage;
	
	public GameString[] List;

	private GameStringDictionary mDictionary = null;
	
	private GameLanguage mLanguage;
	
	
	public GameStrings()
	{
		
	}
	
	void ISaveLoad.save(SaveData iSaveData)
	{
		return;
	}
	
	void ISaveLoad.load(SaveData iSaveData)
	{
		// Test mode overrides both the saved choice and the OS language.
		if(this._IsTestMode)
		{
			this.mLanguage = this._TestLaunguage;
			return;
		}

		string getValue  = iSaveData.get(SAVE_KEY, KEY_LANGUAGE, string.Empty);
		// An empty result means no language was saved, so the OS language decides instead.
		if(getValue != string.Empty)
		{
			this.mLanguage = EnumUtility.parse<GameLanguage>(getValue);
			return;
		}

		//OS言語で決める。
		SystemLanguage systemLanguage = Application.systemLanguage;
		
		bool bChinese = false;
		if(systemLanguage == SystemLanguage.ChineseSimplified ||
			systemLanguage == SystemLanguage.ChineseTraditional ||
			systemLanguage == SystemLanguage.Chinese)
		{
			bChinese = true;
		}
		
		// Any Chinese variant, simplified included, maps to traditional Chinese: for example
		// ChineseSimplified gives CHINESETRADITIONAL, and every other OS language gives
		// _DefaultLanguage.
		if(bChinese)
		{
			 this.mLanguage = GameLanguage.CHINESETRADITIONAL;
		}
		else
		{
			this.mLanguage = this._DefaultLanguage;
		}
	}
	
	public GameLanguage getLanguage()
	{
		return this.mLanguage;
	}
	
	public GameString[] getList()
	{
		return this.List;
	}
	
	private GameString getData(string iCd)
	{
		return this.mDictionary.ContainsKey(iCd) ? this.mDictionary[iCd] : null;
	}

	public string getString(string iCd)
	{
		GameString data = this.getData(iCd);
		// Unknown codes are logged and yield an empty string rather than throwing.
		if(data == null)
		{
			Debug.LogError(StringExtensions.Formats("GameString[{0}] is null", iCd));
			return string.Empty;
		}
		
		string getString = string.Empty;
		
		switch(this.mLanguage)
		{
			case GameLanguage.JAPANESE:
				getString = data.Japanese;
				break;
				
			case GameLanguage.CHINESETRADITIONAL:
				getString = data.ChineseTraditional;
				break;
		}
		
		return getString;
	}

	protected override void Initialize()
	{
		this.mDictionary = new GameStringDictionary(this.List);
		
		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(SAVE_KEY, this, true, this.gameObject);
	}
	
	private void OnDestroy()
    {
		SaveData saveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		// Unity's bool conversion is false when SaveData is gone or already destroyed, for
		// instance during shutdown.
		if(!saveData)
		{
			return;
		}
		
		saveData.removeRegister(SAVE_KEY);
	}

	[Serializable]
	class GameStringDictionary : PrimaryDictionary<string, GameString>
	{
		public GameStringDictionary(GameString[] iList)
		:base(iList)
		{
			
		}
	}
}
