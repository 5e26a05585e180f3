/*
 * Sets this object's AudioSource up as non-spatial background audio at volume 0.4. It is muted,
 * and left unplayed, unless the sound setting read from GameManager allows sound.
 */
using UnityEngine;

public class BgSoundControl : MonoBehaviour
{
	void Start ()
	{	
		InitSoundSetting ();
	}

	private void InitSoundSetting ()
	{
		AudioSource aud = GetComponent<AudioSource> ();
		aud.spatialBlend = 0f;
		GlobalVariable.canSound = GameManager.Instance ().GetSoundOnOff ();
		aud.mute = !GlobalVariable.CanSoundAction();
		aud.volume = 0.4f;//default volume
		if (GlobalVariable.canSound == 1) {
			aud.Play();
		}
	}

	public void Stop ()
	{
		GetComponent<AudioSource> ().Stop ();
	}
}
