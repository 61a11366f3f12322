// Stand-in for Unity's audio: AudioClip (with a length), AudioSource (plays in real time until the
// clip's length has passed; AudioListener.pause holds it), AudioListener and AudioSettings.
// Every sound started is logged in Host.played so a run can hear what played.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1;
		/// <summary>
		/// Unity's AudioClip has no public constructor and takes its length from the audio data;
		/// here a run makes a clip with any name and length.
		/// </summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public enum AudioSpeakerMode { Mono, Stereo, Mode5point1 }

	public static class AudioSettings
	{
		public static AudioSpeakerMode speakerMode = AudioSpeakerMode.Stereo;
		public static double dspTime => AudioListener.clock;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
		internal static double clock;
		internal static void Tick(float seconds) { if (!pause) clock += seconds; }
		internal static void Reset() { volume = 1; pause = false; clock = 0; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute, loop;
		double startedAt = -1, pausedAt = -1;

		public bool isPlaying =>
			startedAt >= 0 && clip != null && pausedAt < 0 && AudioListener.clock >= startedAt && (loop || AudioListener.clock - startedAt < clip.length);
		public float time
		{
			get => startedAt < 0 || clip == null ? 0 : (float)((pausedAt >= 0 ? pausedAt : AudioListener.clock) - startedAt) % Math.Max(clip.length, 1e-3f);
			set { if (startedAt >= 0) startedAt = AudioListener.clock - value; }
		}

		public void Play() { startedAt = AudioListener.clock; pausedAt = -1; Host.Heard(clip, this); }
		public void PlayScheduled(double at) { Play(); startedAt = Math.Max(at, AudioListener.clock); }
		public void Stop() { startedAt = -1; pausedAt = -1; }
		public void Pause() { if (isPlaying) pausedAt = AudioListener.clock; }
		public void UnPause() { if (pausedAt >= 0) { startedAt += AudioListener.clock - pausedAt; pausedAt = -1; } }
		public void PlayOneShot(AudioClip c) => Host.Heard(c, this);
		/// <summary>
		/// Unity scales a one-shot by volumeScale and plays PlayClipAtPoint from a temporary object
		/// at the position with the given volume; these overloads ignore volume and position and
		/// only pass the clip to Host.Heard.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) => Host.Heard(c, this);
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) => Host.Heard(c, null);
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) => Host.Heard(c, null);
	}
}
