// Stand-in for Unity's components the scripts use: Rigidbody2D, Collision2D, Collider2D, Animator,
// SpriteRenderer, MeshRenderer, AudioSource, UI.Image. No physics is simulated and no device plays sound:
// contacts come from the host, and the audio sources record what they play in Engine.Played.

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Impulse
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// A body of mass 1: an impulse adds to the velocity.
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity = velocity + force;
		}
	}

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; }
	}

	public class Collider2D
	{
		public Collider2D(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; }
	}

	public class Animator : Behaviour
	{
		public string lastTrigger;

		public void SetTrigger(string name) { lastTrigger = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			// A null clip throws here. Unity's Play with no clip plays nothing and does not throw.
			Engine.Played.Add((loop ? "music " : "sound ") + clip.name);
		}

		public void Stop()
		{
			if (isPlaying && loop) Engine.Played.Add("music stopped");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot) { Engine.Played.Add("sound " + shot.name); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}
}
