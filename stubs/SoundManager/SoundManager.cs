// Stand-in for Sound Manager Pro (SoundManager, SoundDuckingSetting, SongCallBack): plays effects through
// engine AudioSources (its own pooled ones on a hidden object, or the one passed), with delay and end callback on game time.
using System.Collections.Generic;
using UnityEngine;

public delegate void SongCallBack();

public enum SoundDuckingSetting { DoNotDuck }

public class SoundManager : MonoBehaviour
{
	class Play
	{
		public AudioSource source;
		public AudioClip clip;
		public bool looping;
		public float wait, volume, pitch;
		public bool started;
		public SongCallBack onEnd;
	}

	static SoundManager instance;
	List<Play> plays = new List<Play>();
	List<AudioSource> pool = new List<AudioSource>();
	List<AudioSource> others = new List<AudioSource>();

	static SoundManager Instance
	{
		get
		{
			if (!instance) {
				GameObject go = new GameObject("SoundManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SoundManager>();
			}
			return instance;
		}
	}

	// float.MaxValue for volume or pitch keeps the source's own value.
	public static AudioSource PlaySFX(AudioSource aS, AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{
		SoundManager sm = Instance;
		if (!sm.others.Contains(aS))
			sm.others.Add(aS);
		sm.Schedule(aS, clip, looping, delay, volume, pitch, runOnEndFunction);
		return aS;
	}

	// Plays on a free source of the manager's own (volume and pitch 1 unless given).
	public static AudioSource PlaySFX(AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{
		SoundManager sm = Instance;
		AudioSource aS = sm.pool.Find(s => !s.isPlaying && !sm.plays.Exists(p => p.source == s));
		if (aS == null) {
			aS = sm.gameObject.AddComponent<AudioSource>();
			sm.pool.Add(aS);
		}
		aS.volume = 1f;
		aS.pitch = 1f;
		sm.Schedule(aS, clip, looping, delay, volume, pitch, runOnEndFunction);
		return aS;
	}

	public static AudioSource PlaySFXLoop(AudioSource aS, AudioClip clip)
	{
		return PlaySFX(aS, clip, true);
	}

	// Stops every effect the manager started or has waiting, on its own sources and on those passed to it.
	public static void StopSFX()
	{
		SoundManager sm = Instance;
		sm.plays.Clear();
		foreach (AudioSource s in sm.pool)
			s.Stop();
		foreach (AudioSource s in sm.others)
			if (s)
				s.Stop();
		sm.others.Clear();
	}

	void Schedule(AudioSource aS, AudioClip clip, bool looping, float delay, float volume, float pitch, SongCallBack onEnd)
	{
		Play p = new Play { source = aS, clip = clip, looping = looping, wait = delay, volume = volume, pitch = pitch, onEnd = onEnd };
		if (delay <= 0f)
			Begin(p);
		if (!p.started || onEnd != null)
			plays.Add(p);
	}

	void Begin(Play p)
	{
		p.started = true;
		p.source.clip = p.clip;
		p.source.loop = p.looping;
		if (p.volume != float.MaxValue)
			p.source.volume = p.volume;
		if (p.pitch != float.MaxValue)
			p.source.pitch = p.pitch;
		p.source.Play();
	}

	void Update()
	{
		foreach (Play p in plays.ToArray()) {
			if (!p.source) {
				plays.Remove(p);
			} else if (!p.started) {
				p.wait -= Time.deltaTime;
				if (p.wait <= 0f) {
					Begin(p);
					if (p.onEnd == null)
						plays.Remove(p);
				}
			} else if (!p.source.isPlaying) {
				plays.Remove(p);
				p.onEnd();
			}
		}
		others.RemoveAll(s => !s);
	}
}
