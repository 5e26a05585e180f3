/*
 * Controls the settings scene: on Android the Escape key quits the application, OnBackHome loads
 * the Home scene, and ShowMoreApps opens an external store URL.
 */
using UnityEngine;

public class SettingScene : MonoBehaviour {
	public BgSoundControl bgSoundContrl;
	
	void Start () {
		
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	private void OnBackHome() {
		GameUtility.GoToSceneName("Home", true);
	}
	
	private void RateUs() {
	}
	
	private void ShowMoreApps() {
		Application.OpenURL("itms-apps://itunes.com/apps/galrolix");
	}
}
