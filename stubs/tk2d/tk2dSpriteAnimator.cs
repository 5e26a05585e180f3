// Stand-in for 2D Toolkit's sprite animator: plays named clips from its library over game time, firing frame events and a completion callback.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimationClip {
	/// <summary>
	/// Only two wrap modes here; 2D Toolkit clips also offer ping-pong, looped sections, random
	/// frames and single-frame modes.
	/// </summary>
	public enum WrapMode { Loop, Once }

	public string name;
	public float fps;
	/// <summary>
	/// A bare frame count here; 2D Toolkit clips hold an array of frame objects.
	/// </summary>
	public int frames;
	public WrapMode wrapMode;
	// Frame indices that carry an event (AnimationEventTriggered).
	public List<int> eventFrames = new List<int>();

	public tk2dSpriteAnimationClip(string name, float fps, int frames, WrapMode wrapMode = WrapMode.Loop, params int[] eventFrames) {
		this.name = name;
		this.fps = fps;
		this.frames = frames;
		this.wrapMode = wrapMode;
		this.eventFrames.AddRange(eventFrames);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	// The clips the scene gives this animator; the first is the default clip.
	public List<tk2dSpriteAnimationClip> Library = new List<tk2dSpriteAnimationClip>();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
	public float ClipFps;

	tk2dSpriteAnimationClip currentClip;
	bool playing;
	float clipTime;
	int frame;
	int playCount;

	public tk2dSpriteAnimationClip CurrentClip { get { return currentClip; } }

	public void Play() {
		Play(currentClip ?? (Library.Count > 0 ? Library[0] : null));
	}

	public void Play(string name) {
		tk2dSpriteAnimationClip clip = Library.Find(c => c.name == name);
		if (clip == null)
			Debug.Log("[tk2d] " + gameObject.name + " has no clip " + name);
		Play(clip);
	}

	void Play(tk2dSpriteAnimationClip clip) {
		if (clip == null || (playing && clip == currentClip))
			return;
		currentClip = clip;
		ClipFps = clip.fps;
		clipTime = 0;
		frame = -1;
		playing = true;
		playCount++;
	}

	public void Stop() {
		playing = false;
	}

	void Update() {
		if (!playing)
			return;
		tk2dSpriteAnimationClip clip = currentClip;
		int n = Mathf.Max(1, clip.frames), started = playCount;
		clipTime += Time.deltaTime * ClipFps;
		int target = (int)clipTime;
		bool done = clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && target >= n;
		if (done)
			target = n - 1;
		while (frame < target) {
			frame++;
			if (AnimationEventTriggered != null && clip.eventFrames.Contains(frame % n)) {
				AnimationEventTriggered(this, clip, frame % n);
				if (started != playCount || !playing)
					return;
			}
		}
		if (done) {
			playing = false;
			if (AnimationCompleted != null)
				AnimationCompleted(this, clip);
		}
	}
}
