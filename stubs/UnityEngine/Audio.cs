// Stand-in for UnityEngine.AudioSource and AudioClip: keep what is set and what plays, output no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get { return 1f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float playStart;

		// A non-looping clip counts as playing until its length has passed.
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - playStart < clip.length); } }

		public void Play()
		{
			playing = true;
			playStart = Time.time;
		}

		public void Stop() { playing = false; }

		// The sound is only logged.
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			Debug.Log("AudioSource.PlayOneShot " + (clip == null ? "null" : clip.name));
		}
	}
}
