// Stand-in for the Unity engine: audio. Nothing is heard: sources keep their values and Play sets isPlaying.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public float time { get; set; }

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { isPlaying = false; time = 0f; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
}
