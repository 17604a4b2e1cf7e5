// Stand-in for the Unity engine (UnityEngine): audio sources, clips, the listener and reverb zones.
// Nothing is heard; a playing source advances its time each frame and stops at the clip's end.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float level = 1f;
		// As Unity does, the volume is kept within 0..1.
		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float time;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = clip != null; time = 0; }
		public void Stop() { playing = false; time = 0; }

		// As Unity does: switching a source off stops it; switching it on again plays it when it plays on awake.
		internal override void EnabledChanged()
		{
			if (!enabled) Stop();
			else if (playOnAwake && gameObject.activeInHierarchy) Play();
		}

		internal void Advance(float dt)
		{
			if (!playing || !enabled) return;
			time += dt * Mathf.Abs(pitch);
			if (clip == null || time >= clip.length) { if (loop && clip != null) time = 0; else Stop(); }
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public enum AudioReverbPreset
	{
		Off, Generic, PaddedCell, Room, Bathroom, Livingroom, Stoneroom, Auditorium, Concerthall, Cave, Arena, Hangar,
		CarpettedHallway, Hallway, StoneCorridor, Alley, Forest, City, Mountains, Quarry, Plain, ParkingLot, SewerPipe,
		Underwater, Drugged, Dizzy, Psychotic, User
	}

	public class AudioReverbZone : Behaviour
	{
		public AudioReverbPreset reverbPreset = AudioReverbPreset.Generic;
	}
}
