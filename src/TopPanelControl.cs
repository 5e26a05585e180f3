/*
 * Controls a sliding top menu panel and its navigation buttons. Start records the panel's
 * position, slides it out of view at once and marks the current level as unlocked. The next-scene
 * button shows only if the following level is already unlocked. OnMenu slides the panel in or out
 * with a 0.3 s tween and ignores presses while a slide runs. The back, next, previous and replay
 * handlers act once per scene load: each removes the banner ad if present, stops sound effects and
 * changes the scene.
 */
using UnityEngine;
using Holoville.HOTween;

public class TopPanelControl : MonoBehaviour {
	public GameObject nextSceneBtn;
	public GameObject listBtn;
	private AdsBannerControl_Android adsContrl;
	
	public bool isNewScene = false;
	public bool isFromTop = false;
	private bool menuIsOpen;
	private bool hasClicked;
	private Vector3 originalPos = new Vector3(0, 0, 0);
	/// <summary>
	/// Cleared when a slide starts and set again by MoveInFinish or MoveOutFinish, so OnMenu
	/// ignores presses during a slide.
	/// </summary>
	private bool hasMoveAction = true;
	
	void Start () {
		adsContrl = FindObjectOfType<AdsBannerControl_Android>();
		if(adsContrl) {
			Debug.Log ("TopPanelControl AdsBannerControl has create");
		} else {
			Debug.Log ("TopPanelControl AdsBannerControl has null");
		}
		
		originalPos = this.transform.position;
		
		menuIsOpen = true;
		hasMoveAction = true;
		hasClicked = false;
		
		MoveOut(0);
		
		// For level 104 this saves level104 as 1 and then reads level105.
		GameManager.Instance().SaveLevelOnOff("level" + GlobalVariable.level, 1);
		Debug.Log ("set level" + GlobalVariable.level);
		int isLevelOn = GameManager.Instance().GetLevelOnOff("level" + (GlobalVariable.level + 1));
		if(isLevelOn == 1) {
			nextSceneBtn.SetActive(true);
		} else {
			nextSceneBtn.SetActive(false);
		}
	}
	
	void OnMenu() {
		if(hasMoveAction) {
			hasMoveAction = false;
			
			if(menuIsOpen == true) {
				MoveOut(0.3f);
			} else {
				MoveIn(0.3f);
			}
		}
	}
	
	void MoveInFinish() {
		hasMoveAction = true;
		menuIsOpen = true;
		HOTween.Kill("TopPanelMoveIn");
		GameUtility.changeTK2dSpriteImage(listBtn, "closeList");
	}
	
	void MoveOutFinish() {
		hasMoveAction = true;
		menuIsOpen = false;
		HOTween.Kill("TopPanelMoveIn");
		GameUtility.changeTK2dSpriteImage(listBtn, "list");
	}
	
	void MoveIn(float moveTime) {
		TweenParms tp = new TweenParms();
		tp.Id("TopPanelMoveOut");
		tp.Prop("position", new Vector3(originalPos.x, originalPos.y, originalPos.z));
		tp.Ease(EaseType.Linear);
		tp.Loops(1, LoopType.Yoyo);
		tp.Delay(0);
		tp.OnComplete(MoveInFinish);
		HOTween.To(this.transform, moveTime, tp);
	}
	
	void MoveOut(float moveTime) {
		TweenParms tp = new TweenParms();
		tp.Id("TopPanelMoveOut");
		// A new scene hides the panel 2 units below its start; otherwise it goes 2 units above.
		if(isNewScene) {
			tp.Prop("position", new Vector3(originalPos.x, originalPos.y - 2.0f, originalPos.z));
		} else if(isFromTop) {
			tp.Prop("position", new Vector3(originalPos.x, originalPos.y + 2.0f, originalPos.z));
		} else {
			tp.Prop("position", new Vector3(originalPos.x, originalPos.y + 2.0f, originalPos.z));
		}
		tp.Ease(EaseType.Linear);
		tp.Loops(1, LoopType.Yoyo);
		tp.Delay(0);
		tp.OnComplete(MoveOutFinish);
		HOTween.To(this.transform, moveTime, tp);
	}
	
	private void OnBackHome() {
		// hasClicked is set by the first navigation press and never cleared here, so later presses
		// in the same scene do nothing.
		if(hasClicked == false) {
			hasClicked = true;

			if(adsContrl) {
				adsContrl.DestroyNormalAd();
			}
			
			SoundManager.StopSFX();
			GameUtility.GoToSceneName("Home", true);
		}
	}
	
	private void OnNextScene() {
		if(hasClicked == false) {
			hasClicked = true;
			
			if(adsContrl) {
				adsContrl.DestroyNormalAd();
			}
			
			SoundManager.StopSFX();
			
			// The level advances before the scene is chosen: leaving 104 gives 105, which returns
			// Home instead of loading the next scene.
			GlobalVariable.level++;
			if(GlobalVariable.level == 105 || GlobalVariable.level == 205 || GlobalVariable.level == 305 || GlobalVariable.level == 505) {
				GameUtility.GoToSceneName("Home", true);
			} else {
				GameUtility.GoToSceneName(GlobalVariable.goToNextSceneName, true);
			}
		}
	}
	
	private void OnPrevScene() {
		if(hasClicked == false) {
			hasClicked = true;
			
			if(adsContrl) {
				adsContrl.DestroyNormalAd();
			}
			
			SoundManager.StopSFX();
			
			// Going back from 201 gives 200 and returns Home; from 101 gives 100 and opens
			// GameTransport-A-Page; from 401 gives 400 and opens GameTransport-D-Page.
			GlobalVariable.level--;
			if(GlobalVariable.level == 200 || GlobalVariable.level == 300 || GlobalVariable.level == 500) {
				GameUtility.GoToSceneName("Home", true);
			} else if(GlobalVariable.level == 100 || GlobalVariable.level == 700) {
                GameUtility.GoToSceneName("GameTransport-A-Page", true);
            } else if(GlobalVariable.level == 400 || GlobalVariable.level == 600) {
                GameUtility.GoToSceneName("GameTransport-D-Page", true);
            } else {
				GameUtility.GoToSceneName(GlobalVariable.goToPrevSceneName, true);
			}
		}
	}
	
	private void ReplayGame() {
		if(hasClicked == false) {
			hasClicked = true;
			
			if(adsContrl) {
				adsContrl.DestroyNormalAd();
			}
			
			SoundManager.StopSFX();
			
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
