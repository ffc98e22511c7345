// Stand-in for the Unity engine: audio. Nothing is heard: sources keep their values and Play sets isPlaying.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
		public int channels { get; set; } = 2;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public float time { get; set; }
		public int priority { get; set; } = 128;

		public void Play() { isPlaying = true; }
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
