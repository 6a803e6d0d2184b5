/// <summary>
/// Groups string constants into two nested sets: storage keys for saved values, and scene names.
/// </summary>
public static class Consts
{
	/// <summary>
	/// Keys for saved values. Code should refer to these constants rather than retyping the
	/// strings.
	/// </summary>
	public struct SaveKey
	{
		public const string BGM_MUTE = "BGUM_MUTE";

		public const string SE_MUTE = "SE_MUTE";

		public const string CLEAR_COUNT = "CLEAR_COUNT";

		public const string WAS_DOWNLOAD = "WAS_DOWNLOAD";

		public const string WAS_PLAY_STAGE001 = "WAS_PLAY_STAGE001";

		public const string CHARACTER_RELEASED = "CHARACTER_RELEASED";

		public const string CHARACTER_CONFIRMED = "CHARACTER_CONFIRMED";

		public const string LAUNCH_COUNT = "LAUNCH_COUNT";
	}

	/// <summary>
	/// Scene names used for loading, each made of Sc, a two-digit number and a name.
	/// </summary>
	public struct Scene
	{
		public const string SPLASH = "Sc01Splash";

		public const string TITLE = "Sc02Title";

		public const string MAIN = "Sc03Main";

		public const string SELECT = "Sc04Select";

		public const string ENDING = "Sc05Ending";

		public const string COLLECTION = "Sc06Collection";
	}
}
