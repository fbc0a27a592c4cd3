// Stand-in for UnityEngine.Animation, AnimationState, AnimationClip, WrapMode and TrackedReference:
// clips have lengths and states run on simulated time (Time.time); nothing is posed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class TrackedReference
	{
		internal bool alive = true;

		public static implicit operator bool(TrackedReference exists) { return (object)exists != null && exists.alive; }
	}

	/// <summary>
	/// A clip here is only a name and a fixed length; Unity's AnimationClip takes its length from
	/// its curves.
	/// </summary>
	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
		float clipLength;

		internal AnimationClip(string pName, float pLength)
		{
			name = pName;
			clipLength = pLength;
		}

		public float length { get { return clipLength; } }
	}

	public class AnimationState : TrackedReference
	{
		internal Animation owner;
		internal AnimationClip clip;
		internal bool playing;
		WrapMode mode;
		float anchorTime;
		float anchorClock;
		float currSpeed = 1f;

		public string name;

		internal AnimationState(Animation pOwner, AnimationClip pClip, string pName)
		{
			owner = pOwner;
			clip = pClip;
			name = pName;
			mode = pClip.wrapMode;
		}

		public float length { get { return clip.length; } }

		public WrapMode wrapMode
		{
			get { return mode != WrapMode.Default ? mode : owner.wrapMode; }
			set { mode = value; }
		}

		// Time runs at speed while playing; speed 0 freezes it, so a suspended clip never ends.
		public float speed
		{
			get { return currSpeed; }
			set { IsPlaying(); Anchor(time); currSpeed = value; }
		}

		public float time
		{
			get
			{
				if (!playing)
				{
					return anchorTime;
				}
				float tmp = anchorTime + (Time.time - anchorClock) * currSpeed;
				return wrapMode == WrapMode.ClampForever ? Mathf.Clamp(tmp, 0f, length) : tmp;
			}
			set { IsPlaying(); Anchor(value); }
		}

		public bool enabled { get { return IsPlaying(); } }

		void Anchor(float pTime)
		{
			anchorTime = pTime;
			anchorClock = Time.time;
		}

		internal void Start()
		{
			if (!IsPlaying())
			{
				Anchor(currSpeed < 0f ? length : 0f);
			}
			playing = true;
		}

		internal void Halt()
		{
			playing = false;
			anchorTime = 0f;
		}

		internal AnimationState CloneFor(Animation pOwner)
		{
			AnimationState tmp = (AnimationState)MemberwiseClone();
			tmp.owner = pOwner;
			tmp.Halt();
			return tmp;
		}

		/// <summary>
		/// The end of a clip is found only when this runs, from Time.time, so a finished state
		/// halts when queried rather than on a frame update as in Unity.
		/// </summary>
		internal bool IsPlaying()
		{
			if (playing && wrapMode != WrapMode.Loop && wrapMode != WrapMode.PingPong && wrapMode != WrapMode.ClampForever)
			{
				float tmp = time;
				if ((currSpeed > 0f && tmp >= length) || (currSpeed < 0f && tmp <= 0f))
				{
					Halt();
				}
			}
			return playing;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public bool isPlaying { get { return states.Exists(s => s.IsPlaying()); } }

		public bool IsPlaying(string name)
		{
			AnimationState tmp = this[name];
			return tmp != null && tmp.IsPlaying();
		}

		public bool Play()
		{
			if (clip == null)
			{
				return false;
			}
			AnimationState tmp = states.Find(s => s.clip == clip);
			if (tmp == null)
			{
				AddClip(clip, clip.name);
				tmp = this[clip.name];
			}
			return Play(tmp.name);
		}

		public bool Play(string animation)
		{
			AnimationState tmp = this[animation];
			if (tmp == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState curr in states)
			{
				if (curr != tmp)
				{
					curr.Halt();
				}
			}
			tmp.Start();
			return true;
		}

		/// <summary>
		/// Switches at once with no blend, where Unity fades the other animations out over a
		/// default 0.3 seconds.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { states.ForEach(s => s.Halt()); }

		public void Stop(string name)
		{
			AnimationState tmp = this[name];
			if (tmp != null)
			{
				tmp.Halt();
			}
		}

		public void Rewind(string name)
		{
			AnimationState tmp = this[name];
			if (tmp != null)
			{
				tmp.time = 0f;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null)
			{
				Debug.LogError("AddClip: the clip is null");
				return;
			}
			RemoveClip(newName);
			states.Add(new AnimationState(this, clip, newName));
		}

		public void RemoveClip(string clipName)
		{
			AnimationState tmp = this[clipName];
			if (tmp != null)
			{
				tmp.alive = false;
				states.Remove(tmp);
			}
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState tmp = this[name];
			return tmp != null ? tmp.clip : null;
		}

		public int GetClipCount() { return states.Count; }

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		internal override void AfterClone()
		{
			states = states.ConvertAll(s => s.CloneFor(this));
		}
	}
}
