using System;
using System.Globalization;
using UnityEngine;

public static class StringExtensions
{
	/// <summary>
	/// Capitalize every word in a string.
	/// ToTitleCaseはVisual StudioのResharperで警告が出るので抑制する
	/// </summary>
	/// <param name="iSelf"></param>
	/// <returns></returns>
	// ReSharper disable once InconsistentNaming
	public static string toTitleCase(this string iSelf)
	{
		// Result depends on the device culture, and words already in all capitals stay unchanged.
		return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(iSelf);
	}
	
	/// <summary>
	/// 文字列が空か、nullかを調べる
	/// </summary>
	/// <param name="iSelf"></param>
	/// <returns></returns>
	public static bool isNullOrEmpty(this string iSelf)
	{
		return (iSelf == null || iSelf.Length == 0);
	}
	
	/// <summary>
	/// 書式付きで要素の値を文字列に変換して返します。
	/// </summary>
	/// <param name="iSelf"></param>
	/// <param name="iValues"></param>
	/// <returns></returns>
	public static string Formats(this string iSelf, params object[] iValues)
	{
		return String.Format(iSelf, iValues);
	}

	/// <summary>
	/// データベースから返ってきた日付文字列からタイムゾーンの記述を削除します。
	/// </summary>
	/// <param name="iSelf"></param>
	/// <returns></returns>
	// ReSharper disable once InconsistentNaming
	public static string removeTimeZone(this string iSelf)
	{
		// Replaces every T and Z in the string, not only the date separator and UTC marker.
		string ret = iSelf.Replace("T", " ").Replace("Z", string.Empty);
		// Only a '+' offset is cut off; a '-' offset stays in the result.
		string[] retSp = ret.Split('+');
		if (retSp.Length > 1)
		{
			ret = retSp[0];
		}
		return ret;
	}
}
