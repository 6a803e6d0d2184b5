/// <summary>
/// BGM ids for SoundManager.PlayBGM. 0 is the title's (SoundSource.BGM_1) and 5 the ending's.
/// </summary>
public struct SoundBGM
{
	public const int STAGE_BGM_1 = 1;

	public const int STAGE_BGM_2 = 2;

	public const int STAGE_BGM_3 = 3;

	public const int STAGE_BGM_4 = 4;

	public const int STAGE_SELECT = 6;
}
