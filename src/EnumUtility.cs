/*
 * Turns a string into a value of the enum type T.
 */
using System;

public static class EnumUtility
{
	/// <summary>
	/// 文字列を列挙型の値に変換する
	/// </summary>
	public static T parse<T>(string iValue)
	{
		// Matching is case-sensitive, and an unknown name throws.
		return (T)Enum.Parse(typeof(T), iValue);
	}
}
