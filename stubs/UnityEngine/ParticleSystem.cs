// Stand-in for UnityEngine.ParticleSystem: emits nothing; counts as playing for `duration` seconds after
// Play (or after it is created when playOnAwake).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool playOnAwake = true;
		public float duration = 5f;
		bool touched;
		bool playing;
		float playStart = Time.time;

		public bool isPlaying
		{
			get { return (touched ? playing : playOnAwake) && Time.time - playStart < duration; }
		}

		public void Play()
		{
			touched = true;
			playing = true;
			playStart = Time.time;
		}

		internal override void AfterClone()
		{
			playStart = Time.time;
		}
	}
}
