// Stand-in for the Unity engine: AudioSource. It keeps what would play; no sound is made.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public float minDistance = 1;
		public float maxDistance = 500;
		public float dopplerLevel = 1;
		public float pitch = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
		}
	}
}
