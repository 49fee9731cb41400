// Stand-in for Unity's audio (AudioSource, AudioClip): sources keep their settings and play clips on the clock, silently.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		float m_Length;
		AudioClip() { }
		/// <summary>Host side: a clip asset of that name and length in seconds (1 s if not given).</summary>
		public static AudioClip Create(string name) { return Create(name, 1f); }
		public static AudioClip Create(string name, float seconds) { return new AudioClip { name = name, m_Length = seconds }; }
		public float length { get { return m_Length; } }
	}

	// A clip plays in real (unscaled) time and ends after its length unless it loops.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public float pitch = 1f;
		float m_Volume = 1f;
		[NonSerialized] bool playing, paused, begun;
		[NonSerialized] float position;
		[NonSerialized] List<float> oneShots = new List<float>();

		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float time { get { return position; } set { position = Mathf.Max(0f, value); } }
		public bool isPlaying { get { return isActiveAndEnabled && ((playing && !paused) || oneShots.Count > 0); } }

		public void Play()
		{
			begun = true;
			if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			if (clip == null) return;
			playing = true; paused = false; position = 0f;
		}
		public void Stop() { begun = true; playing = false; paused = false; position = 0f; oneShots.Clear(); }
		public void Pause() { if (playing) paused = true; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null || !isActiveAndEnabled) return;
			oneShots.Add(clip.length);
		}

		internal override void EngineUpdate()
		{
			if (!begun) { begun = true; if (playOnAwake && enabled) Play(); }
			if (!enabled) return;
			float dt = Time.unscaledDeltaTime * Mathf.Abs(pitch);
			for (int i = oneShots.Count - 1; i >= 0; i--) if ((oneShots[i] -= dt) <= 0f) oneShots.RemoveAt(i);
			if (!playing || paused) return;
			position += dt;
			if (clip == null) { playing = false; position = 0f; }
			else if (position >= clip.length)
			{
				if (loop && clip.length > 0f) position %= clip.length;
				else { playing = false; position = 0f; }
			}
		}
	}
}
