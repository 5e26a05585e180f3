/*
 * Runs a menu page. On start, two buttons pulse in scale, the second beginning three seconds after
 * the first, a guide clip plays as non-spatial sound, and Android's back key quits. Handlers set
 * GlobalVariable.level and then load a scene by name.
 */
using UnityEngine;

public class GameSceneA_Page_GameControl : MonoBehaviour {

	public GameObject[] buttons;

	public AudioClip guiderSound;

	// Use this for initialization
	void Start () {
		// buttons must hold at least two entries, or Start throws.
		Btn_ScaleInOut(buttons[0], 1);
		Btn_ScaleInOut(buttons[1], 4);
		AudioSource aud=GetComponent<AudioSource>();
		aud.spatialBlend = 0;
		SoundManager.PlaySFX(aud,guiderSound, false, 1f);
		
	}
	void Update(){
		if (Application.platform == RuntimePlatform.Android){
			if (Input.GetKeyDown(KeyCode.Escape)){
				Application.Quit();
			}
		}
	}
	
	private void GoToHome(){
		GameUtility.GoToSceneName("Home", true);
	}
	private void GoToGame1(){
		GlobalVariable.level = 101;
		GameUtility.GoToSceneName("GameTransport-A1", true);
	}
	private void GoToGame2(){
		GlobalVariable.level = 701;
		GameUtility.GoToSceneName("FH_A1", true);
	}
	
	//元件放大縮小(循環)
	private void Btn_ScaleInOut(GameObject btn, float delayScale){
		//放大縮小效果
		Holoville.HOTween.TweenParms tpScale = new Holoville.HOTween.TweenParms();
		tpScale.Prop("localScale", new Vector3(1.06f, 1.06f, 1.06f));
		tpScale.AutoKill ( true );
		tpScale.Ease(Holoville.HOTween.EaseType.Linear);
		// Thirty one-second yoyo loops give 15 grow-and-shrink cycles to 1.06. An even count ends
		// at the original scale, and AutoKill then removes the tween.
		tpScale.Loops(30, Holoville.HOTween.LoopType.Yoyo);
		tpScale.Delay(delayScale);
		Holoville.HOTween.HOTween.To(btn.transform, 1, tpScale);
	}
}
