// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener (the engine is not rebuilt): settings are held, no sound plays.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public int priority { get; set; } = 128;
		public float maxDistance { get; set; } = 500f;
		public float spatialBlend { get; set; }
		public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioListener : Behaviour
	{
	}
}
