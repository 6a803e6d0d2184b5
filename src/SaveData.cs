using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// Values by section and key, kept in one text file under Application.persistentDataPath: a line
/// a value, "section TAB key TAB value", each part escaped as in a URI. Registered ISaveLoad
/// objects are loaded when they register and saved with every save().
/// </summary>
public class SaveData : SingletonMonoBehaviour<SaveData>
{
	private const string FILE_NAME = "SaveData.txt";

	private SortedDictionary<string, string> mValues = new SortedDictionary<string, string>(StringComparer.Ordinal);
	private Dictionary<string, ISaveLoad> mRegisters = new Dictionary<string, ISaveLoad>();

	protected override void Initialize()
	{
		string aPath = getPath();
		if(!File.Exists(aPath)) {
			return;
		}
		foreach(string aLine in File.ReadAllLines(aPath)) {
			string[] aParts = aLine.Split('\t');
			if(aParts.Length == 3) {
				mValues[makeKey(Uri.UnescapeDataString(aParts[0]), Uri.UnescapeDataString(aParts[1]))] = Uri.UnescapeDataString(aParts[2]);
			}
		}
	}

	public void addRegister(string iKey, ISaveLoad iTarget, bool iLoadNow, GameObject iOwner)
	{
		mRegisters[iKey] = iTarget;
		if(iLoadNow) {
			iTarget.load(this);
		}
	}

	public void removeRegister(string iKey)
	{
		mRegisters.Remove(iKey);
	}

	public void save()
	{
		foreach(ISaveLoad aTarget in new List<ISaveLoad>(mRegisters.Values)) {
			aTarget.save(this);
		}
		List<string> aLines = new List<string>();
		foreach(KeyValuePair<string, string> aPair in mValues) {
			string[] aKey = aPair.Key.Split('\t');
			aLines.Add(Uri.EscapeDataString(aKey[0]) + "\t" + Uri.EscapeDataString(aKey[1]) + "\t" + Uri.EscapeDataString(aPair.Value));
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(getPath(), aLines);
	}

	public int get(string iSection, string iKey, int iDefault)
	{
		string aValue = getValue(iSection, iKey);
		return aValue == null ? iDefault : int.Parse(aValue, CultureInfo.InvariantCulture);
	}

	public bool get(string iSection, string iKey, bool iDefault)
	{
		string aValue = getValue(iSection, iKey);
		return aValue == null ? iDefault : bool.Parse(aValue);
	}

	public string get(string iSection, string iKey, string iDefault)
	{
		string aValue = getValue(iSection, iKey);
		return aValue == null ? iDefault : aValue;
	}

	public void set(string iSection, string iKey, int iValue)
	{
		mValues[makeKey(iSection, iKey)] = iValue.ToString(CultureInfo.InvariantCulture);
	}

	public void set(string iSection, string iKey, bool iValue)
	{
		mValues[makeKey(iSection, iKey)] = iValue.ToString();
	}

	private string getValue(string iSection, string iKey)
	{
		string aValue;
		return mValues.TryGetValue(makeKey(iSection, iKey), out aValue) ? aValue : null;
	}

	private static string makeKey(string iSection, string iKey)
	{
		// A tab never stands in a section or key, so the pair is one key here.
		return iSection + "\t" + iKey;
	}

	private static string getPath()
	{
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}
}
