/// <summary>
/// BGM ids of the title; passed to SoundManager.PlayBGM like SoundBGM's.
/// </summary>
public struct SoundSource
{
	public const int BGM_1 = 0;
}
