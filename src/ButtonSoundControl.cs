/*
 * Drives a single sound icon button. Start loads the saved on/off value into
 * GlobalVariable.canSound and shows SoundOnIcon or SoundOffIcon. Btn_Sound calls
 * GlobalVariable.SettingSoundOnOffToSaveDisk, mutes or unmutes the BgMusicObject audio source, and
 * swaps the icon to match the new canSound.
 */
using UnityEngine;

public class ButtonSoundControl : MonoBehaviour {
	
	void Start () {
		InitSetting();
	}
	
	void Update () {
	
	}
	
	private void InitSetting() {
		GlobalVariable.canSound = GameManager.Instance().GetSoundOnOff();
		
		if(GlobalVariable.canSound == 1) {
			GameUtility.changeTK2dSpriteImage(this.gameObject, "SoundOnIcon");
		} else {
			GameUtility.changeTK2dSpriteImage(this.gameObject, "SoundOffIcon");
		}
	}
	
	private void Btn_Sound() {
		Debug.Log ("Btn_Sound");
		
		//开启或关闭音量
		GlobalVariable.SettingSoundOnOffToSaveDisk();
		GameObject bgMusicObject = GameObject.Find("BgMusicObject");
		AudioSource bgMusicAc = bgMusicObject.GetComponent<AudioSource>();
		bgMusicAc.mute = !GlobalVariable.CanSoundAction();
		
		if(GlobalVariable.canSound == 1) {
			GameUtility.changeTK2dSpriteImage(this.gameObject, "SoundOnIcon");
		} else {
			GameUtility.changeTK2dSpriteImage(this.gameObject, "SoundOffIcon");
		}
	}
}
