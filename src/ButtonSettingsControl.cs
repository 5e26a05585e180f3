/*
 * Drives one settings button whose tagId picks its role: 1 and 2 choose Simplified or Traditional
 * Chinese, 3 and 4 turn background music on or off, and 5 and 6 turn the speaker on or off. Click
 * writes the choice into GlobalVariable and saves it through GameManager. It then broadcasts
 * OnStatus from the tk2dCamera object, so every button beneath it re-checks the shared values.
 * OnStatus decides whether this button matches the current setting and swaps the sprites of the
 * button and its text object, graying the text when they do not match.
 */
using UnityEngine;

public class ButtonSettingsControl : MonoBehaviour {
	public GameObject textObj;
	/// <summary>
	/// Values outside 1 to 6 make Click only re-broadcast, and OnStatus then treats the button as
	/// selected because IsOn starts true.
	/// </summary>
	public int tagId = 1;
	
	private GameObject tk2dCamera;
	private string imgButtonBg = "a";
	private string btnTextName = string.Empty;
	
	// Use this for initialization
	void Start () {
		GlobalVariable.CheckUserOSLanguage ();
		GlobalVariable.GetUserSavedLanguage ();
		
		tk2dCamera = GameObject.Find ("tk2dCamera");
		
		OnStatus();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void Click() {
		if((tagId == 1)) {
			SwitchLanguageSC();
		} else if((tagId==2)) {
			SwitchLanguageTC();
		} else if((tagId == 3)) {
			SetBgSoundOn();
		} else if((tagId==4)) {
			SetBgSoundOff();
		} else if((tagId == 5)) {
			SetSpeakerOn();
		} else if((tagId == 6)) {
			SetSpeakerOff();
		}
		
		BroadcastMessage_OnStatus();
	}
	
	// 切换当前语言为简体中文
	private void SwitchLanguageSC() {
		GlobalVariable.osLanguage = GlobalVariable.OSLanguage.SimplifiedChinese;
		GameManager.Instance().SaveOsLanguage();
		tk2dCamera.BroadcastMessage("SwitchLanguageForObjects");
	}
	
	// 切换当前语言为繁体中文
	private void SwitchLanguageTC() {
		GlobalVariable.osLanguage = GlobalVariable.OSLanguage.TraditionalChinese;
		GameManager.Instance().SaveOsLanguage();
		tk2dCamera.BroadcastMessage("SwitchLanguageForObjects");
	}
	
	private void SetBgSoundOn() {
		GlobalVariable.canSound = 1;
		GameManager.Instance().SaveSoundOnOff();
		// 音量开关
		GameObject bgMusicObject = GameObject.Find("BgMusicObject");
		AudioSource bgMusicAc = bgMusicObject.GetComponent<AudioSource>();
		// The mute flag is read back through CanSoundAction after canSound has been set and saved.
		bgMusicAc.mute = !GlobalVariable.CanSoundAction();
	}
	
	private void SetBgSoundOff() {
		GlobalVariable.canSound = 0;
		GameManager.Instance().SaveSoundOnOff();
		// 音量开关
		GameObject bgMusicObject = GameObject.Find("BgMusicObject");
		AudioSource bgMusicAc = bgMusicObject.GetComponent<AudioSource>();
		bgMusicAc.mute = !GlobalVariable.CanSoundAction();
	}
	
	private void SetSpeakerOn() {
		GlobalVariable.canSpeaker = 1;
		GameManager.Instance().SaveSpeakerOnOff();
	}
	
	private void SetSpeakerOff() {
		GlobalVariable.canSpeaker = 0;
		GameManager.Instance().SaveSpeakerOnOff();
	}
	
	private void BroadcastMessage_OnStatus() {
		tk2dCamera.BroadcastMessage("OnStatus");
	}
	
	// 检查按钮是否为当前选中的
	private void OnStatus() {
		bool IsOn = true;
		if((tagId==1)) {
			if(GlobalVariable.osLanguage == GlobalVariable.OSLanguage.SimplifiedChinese) {
				IsOn = true;
			} else {
				IsOn = false;
			}
		} else if(tagId==2) {
			if(GlobalVariable.osLanguage == GlobalVariable.OSLanguage.TraditionalChinese) {
				IsOn = true;
			} else {
				IsOn = false;
			}
		} else if(tagId==3) {
			if(GlobalVariable.canSound == 1) {
				IsOn = true;
			} else {
				IsOn = false;
			}
		} else if(tagId==4) {
			if(GlobalVariable.canSound == 0) {
				IsOn = true;
			} else {
				IsOn = false;
			}
		} else if(tagId==5) {
			if(GlobalVariable.canSpeaker == 1) {
				IsOn = true;
			} else {
				IsOn = false;
			}
		} else if(tagId==6) {
			if(GlobalVariable.canSpeaker == 0) {
				IsOn = true;
			} else {
				IsOn = false;
			}
		}
		
		// SetButtonPropertysAction must run first, since it fills btnTextName and imgButtonBg,
		// which the two sprite swaps read; before that, btnTextName is empty.
		SetButtonPropertysAction(IsOn);
		GameUtility.changeTK2dSpriteImage(textObj, btnTextName);
		GameUtility.changeTK2dSpriteImage(this.gameObject, imgButtonBg);
	}
	
	// 检查按钮是否为当前选中的，并更改按钮的属性
	private void SetButtonPropertysAction(bool isOn) {
		btnTextName = textObj.name + GlobalVariable.GetOSLanguageSuffix();
		if(isOn) {
			imgButtonBg = "d";
		} else {
			// Gray is inserted before every hyphen, so a name such as X-Y becomes XGray-Y, and a
			// name without a hyphen stays unchanged.
			btnTextName = btnTextName.Replace("-", "Gray-");
			imgButtonBg = "a";
		}
		
		Debug.Log (btnTextName);
	}
}
