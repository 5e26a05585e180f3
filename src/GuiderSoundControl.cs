/*
 * Plays guide voice clips and common sound effects loaded from Resources, each on a new 2D
 * AudioSource added to this object and handed to SoundManager. On start it schedules the level's
 * first guide clip 1.5 seconds later, except for levels 303 and 403. Each play method skips a clip
 * that fails to load and plays nothing unless GlobalVariable.CanSpeakerAction allows it.
 */
using UnityEngine;
using System.Collections;

public class GuiderSoundControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (GlobalVariable.level != 303 && GlobalVariable.level != 403)
			Invoke ("SoundFirst", 1.5f);
	}

	void SoundFirst() {
		// For level 105 this loads soundPath + "105-guide1".
		PlaySound (GlobalVariable.level.ToString() + "-guide1");
	}

	public void PlaySound(string keyName)
	{
		Debug.Log(GlobalVariable.soundPath + keyName);
        AudioClip clip = (AudioClip)Resources.Load(GlobalVariable.soundPath + keyName);
        if (clip && GlobalVariable.CanSpeakerAction())
        {
            // A fresh AudioSource is added per call, so overlapping calls play at the same time.
            AudioSource audio = gameObject.AddComponent<AudioSource>();
            audio.spatialBlend = 0f;

            SoundManager.PlaySFX(audio, clip);
        }
    }

	public void PlaySoundList(string keyNames)
	{
		StartCoroutine ("PlaySounds", keyNames);
	}

	IEnumerator PlaySounds(string keyNames)
	{
		// Keys are separated by '=', so "a=b" plays clip a, then clip b.
		string[] sounds = keyNames.Split('=');
		for (int i = 0; i < sounds.Length; i++) {
			AudioClip clip = (AudioClip)Resources.Load("Sounds/Common/" + sounds[i]);
			if (clip == null)
				continue;
			if (GlobalVariable.CanSpeakerAction()) {
				AudioSource audio = gameObject.AddComponent<AudioSource> ();
				audio.spatialBlend = 0;

				SoundManager.PlaySFX(audio, clip);
			}

			// Waiting the clip's length starts the next clip after this one ends, and the wait
			// happens even when speaking is not allowed.
			yield return new WaitForSeconds (clip.length);
		}
	}

	public void PlayCommonSound(string keyName)
	{
		AudioClip clip = (AudioClip)Resources.Load("Sounds/Common/" + keyName);
		if (clip && GlobalVariable.CanSpeakerAction()) {
			AudioSource audio = gameObject.AddComponent<AudioSource> ();
			audio.spatialBlend = 0f;

            SoundManager.PlaySFX(audio, clip);
        }
	}

	public void PlayLoopSound(string keyName)
	{
		AudioClip clip = (AudioClip)Resources.Load(GlobalVariable.soundPath + keyName);
		if (clip && GlobalVariable.CanSpeakerAction()) {
			AudioSource audio = gameObject.AddComponent<AudioSource> ();
			audio.spatialBlend = 0f;

            SoundManager.PlaySFXLoop(audio, clip);
        }
	}

	public void PlayCommonLoopSound(string keyName)
	{
		AudioClip clip = (AudioClip)Resources.Load("Sounds/Common/" + keyName);
		if (clip && GlobalVariable.CanSpeakerAction()) {
			AudioSource audio = gameObject.AddComponent<AudioSource> ();
			audio.spatialBlend = 0f;

            SoundManager.PlaySFXLoop(audio, clip);
        }
	}
}
