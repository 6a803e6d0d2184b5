/// <summary>
/// Lists the two supported game languages: Japanese and Traditional Chinese.
/// </summary>
public enum GameLanguage
{
	JAPANESE,
	CHINESETRADITIONAL
}
