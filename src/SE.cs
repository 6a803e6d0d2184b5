/// <summary>
/// Sound effect ids for SoundManager.PlaySE, in the same numbering as the ids the stages write out.
/// </summary>
public struct SE
{
	public const int TAP_NORMAL = 1;

	public const int TAP_FRAME = 1;

	public const int TRUE_DOT = 3;

	public const int LEVER = 13;

	public const int BLOCK_MOVE = 45;

	public const int LIGHT = 46;
}
