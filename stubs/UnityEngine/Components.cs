// Stand-ins for Unity's built-in components and assets: they keep the values the game gives them, so
// that the player can print them; nothing is drawn or simulated.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;
	}

	public sealed class SphereCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;
	}

	/// No physics simulation: the values are kept, and contacts come from the player's `collide`.
	public sealed class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public void WakeUp() { }
	}

	public sealed class Collision
	{
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
	}

	public sealed class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
	}

	/// Plays nothing: prints one line for what would play.
	public sealed class AudioSource : Behaviour
	{
		bool mPlaying;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get { return mPlaying; } }
		public void Play()
		{
			mPlaying = loop;
			Engine.Print("[sound] play " + (clip != null ? clip.name : "(none)") + (loop ? " loop" : "") + (mute ? " (muted)" : ""));
		}
		public void Stop()
		{
			if (mPlaying) Engine.Print("[sound] stop " + (clip != null ? clip.name : "(none)"));
			mPlaying = false;
		}
	}

	public sealed class Sprite : Object
	{
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f)); } }
	}

	public sealed class AudioClip : Object { }

	public class TextAsset : Object
	{
		internal string mText = "";
		internal byte[] mBytes;
		public string text { get { return mText; } }
		public byte[] bytes { get { return mBytes ?? System.Text.Encoding.UTF8.GetBytes(mText); } }
	}
}
