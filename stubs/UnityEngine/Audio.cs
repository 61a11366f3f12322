// Stand-in for Unity's audio: AudioClip (with a length), AudioSource (plays in real time until the
// clip's length has passed; AudioListener.pause holds it), AudioListener and AudioSettings.
// Every sound started is logged in Host.played so a run can hear what played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1;
		public int samples => (int)(length * frequency);
		public int frequency = 44100;
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public static AudioClip Create(string name, int samples, int channels, int frequency, bool stream) => new AudioClip(name, (float)samples / frequency);
	}

	public enum AudioSpeakerMode { Raw, Mono, Stereo, Quad, Surround, Mode5point1, Mode7point1, Prologic }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public static class AudioSettings
	{
		public static AudioSpeakerMode speakerMode = AudioSpeakerMode.Stereo;
		public static double dspTime => AudioListener.clock;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		static bool paused;
		internal static double clock;
		public static bool pause { get => paused; set => paused = value; }
		internal static void Tick(float seconds) { if (!paused) clock += seconds; }
		internal static void Reset() { volume = 1; paused = false; clock = 0; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500, spatialBlend, panStereo, dopplerLevel = 1, spread;
		public bool mute, loop, playOnAwake = true, ignoreListenerPause, ignoreListenerVolume, bypassEffects;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		double startedAt = -1, pausedAt = -1;

		public bool isPlaying
		{
			get
			{
				if (startedAt < 0 || clip == null || pausedAt >= 0 || AudioListener.clock < startedAt) return false;
				if (loop) return true;
				return AudioListener.clock - startedAt < clip.length / Math.Max(Math.Abs(pitch), 1e-3f);
			}
		}
		public float time
		{
			get => startedAt < 0 || clip == null ? 0 : (float)((pausedAt >= 0 ? pausedAt : AudioListener.clock) - startedAt) % Math.Max(clip.length, 1e-3f);
			set { if (startedAt >= 0) startedAt = AudioListener.clock - value; }
		}

		public void Play() { startedAt = AudioListener.clock; pausedAt = -1; Host.Heard(clip, this); }
		public void Play(ulong delay) => Play();
		public void PlayDelayed(float delay) => Play();
		public void PlayScheduled(double at) { Play(); startedAt = Math.Max(at, AudioListener.clock); }
		public void Stop() { startedAt = -1; pausedAt = -1; }
		public void Pause() { if (isPlaying) pausedAt = AudioListener.clock; }
		public void UnPause() { if (pausedAt >= 0) { startedAt += AudioListener.clock - pausedAt; pausedAt = -1; } }
		public void PlayOneShot(AudioClip c) => Host.Heard(c, this);
		public void PlayOneShot(AudioClip c, float volumeScale) => Host.Heard(c, this);
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) => Host.Heard(c, null);
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) => Host.Heard(c, null);
	}

	public class AudioReverbZone : Behaviour { }
	public class AudioLowPassFilter : Behaviour { public float cutoffFrequency = 5000; }
	public class AudioEchoFilter : Behaviour { }
}
