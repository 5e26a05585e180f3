/*
 * Runs a menu page with five game entries and a home link. On start, two buttons pulse in scale,
 * three seconds apart, a guide clip plays as non-spatial sound, and Android's back key quits. Each
 * navigation handler sets GlobalVariable.level where needed and loads a scene, but only the first
 * one called does anything.
 */
using UnityEngine;

public class GameSceneD_Page_GameControl : MonoBehaviour {

	public GameObject[] buttons;

	public AudioClip guiderSound;

	/// <summary>
	/// Set by the first navigation handler so repeated taps during a scene load cannot start a
	/// second transition. It is cleared only in Start.
	/// </summary>
	private bool buttonHasClicked;

	// Use this for initialization
	void Start () {
		buttonHasClicked = false;
		// buttons must hold at least two entries, or Start throws.
		Btn_ScaleInOut(buttons[0], 1);
		Btn_ScaleInOut(buttons[1], 4);
		AudioSource aud=GetComponent<AudioSource>();
		// A spatialBlend of 0 plays the guide clip as 2D, so the camera's position doesn't change
		// its volume.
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
		if(!buttonHasClicked) {
			buttonHasClicked = true;
			GameUtility.GoToSceneName("Home", true);
		}
	}
	private void GoToGame1(){
		if(!buttonHasClicked) {
			buttonHasClicked = true;
			GlobalVariable.level = 401;
			GameUtility.GoToSceneName("GameTransport-D1", true);
		}
	}
	private void GoToGame2(){
		if(!buttonHasClicked) {
			buttonHasClicked = true;
			GlobalVariable.level = 601;
			GameUtility.GoToSceneName("GameTransport-D5", true);
		}
	}
	private void GoToGame3(){
		if(!buttonHasClicked) {
			buttonHasClicked = true;
			GlobalVariable.level = 801;
			GameUtility.GoToSceneName("CT_A1", true);
		}
	}
	private void GoToGame4(){
		if(!buttonHasClicked) {
			buttonHasClicked = true;
			GlobalVariable.level = 805;
			GameUtility.GoToSceneName("CT_B1", true);
		}
	}
	private void GoToGame5(){
		if(!buttonHasClicked) {
			buttonHasClicked = true;
			GlobalVariable.level = 808;
			GameUtility.GoToSceneName("CT_C1", true);
		}
	}
	
	//元件放大縮小(循環)
	private void Btn_ScaleInOut(GameObject btn, float delayScale){
		//放大縮小效果
		Holoville.HOTween.TweenParms tpScale = new Holoville.HOTween.TweenParms();
		tpScale.Prop("localScale", new Vector3(1.06f, 1.06f, 1.06f));
		tpScale.AutoKill ( true );
		tpScale.Ease(Holoville.HOTween.EaseType.Linear);
		// Thirty one-second yoyo loops give 15 grow-and-shrink cycles to 1.06. An even count ends
		// at the original scale before AutoKill removes the tween.
		tpScale.Loops(30, Holoville.HOTween.LoopType.Yoyo);
		tpScale.Delay(delayScale);
		Holoville.HOTween.HOTween.To(btn.transform, 1, tpScale);
	}
}
