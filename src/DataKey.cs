/// <summary>
/// Sections of SaveData. PUBLIC is the empty section, the same as string.Empty.
/// </summary>
public static class DataKey
{
	public const string PUBLIC = "";
}
