// Stand-in for the Unity engine (not the engine itself): sound sources keep their state and play
// nothing; a source plays for its clip's length, or until stopped when it loops.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		DateTime startedAt;
		bool started;

		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float pitch = 1;
		public float volume = 1;

		public bool isPlaying
		{
			get { return started && clip != null && (loop || (DateTime.Now - startedAt).TotalSeconds < clip.length); }
		}

		public void Play()
		{
			started = true;
			startedAt = DateTime.Now;
		}

		public void Stop() { started = false; }
	}
}
