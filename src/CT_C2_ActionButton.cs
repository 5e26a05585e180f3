/*
 * Turns a click on a vehicle button into a step of the CT_C2_GameControl state machine. The button
 * acts only when gameControl.gameState is the ready state for its vehicle type. It then sets the
 * next state itself or through a gameControl call, so clicks in any other state do nothing. A
 * digger click runs a sprite animation whose frame events and completion call back into
 * gameControl. Truck, digger move-out and roller clicks each work once, guarded by hasMoved.
 */
using UnityEngine;
using Holoville.HOTween;

public class CT_C2_ActionButton : MonoBehaviour {
		public enum TruckType{
				Truck,
				Digger,
				Roller
		}
		
		public TruckType truckType = TruckType.Digger;
		public CT_C2_GameControl gameControl;
		public tk2dSpriteAnimator trurkAnim;
		public AudioClip actionSound;
		public AudioClip moveOutSound;
		public AudioClip rightSound;
		public AudioClip wrongSound;
		public GameObject selectRight;
		public GameObject selectWrong;
		private AudioSource myAudioSource;
		/// <summary>
		/// Set on the first move-out click, so each button can send its vehicle off only once.
		/// </summary>
		private bool hasMoved;
		
		void Start () {
				myAudioSource = gameObject.GetComponent<AudioSource>();
				myAudioSource.spatialBlend = 0;	
				selectRight.SetActive(false);
				selectWrong.SetActive(false);
		}
		
		private void ClickRight()
		{
				selectRight.SetActive(true);
				SoundManager.PlaySFX(rightSound);
				// Each right answer hides the marker again after 3.5 seconds, and Click also hides
				// it at the start of every click.
				Invoke("ReturnState",3.5f);
		}
		
		
		void Click () {
			
				selectRight.SetActive(false);
				selectWrong.SetActive(false);
				if(truckType == TruckType.Digger){
						if(gameControl.gameState == CT_C2_GameControl.CT_C2_GameState.Digger1_Ready){
								trurkAnim.Play("CT_C2_Digger");
								gameControl.gameState = CT_C2_GameControl.CT_C2_GameState.Digger1_Action;
								// These handlers are assigned with =, not added with +=, so a
								// click on a later dig replaces them instead of stacking them.
								trurkAnim.AnimationCompleted = HitCompleteDelegate;
								trurkAnim.AnimationEventTriggered = AnimationEventTriggered;
								SoundManager.PlaySFX(myAudioSource, actionSound,true);
								ClickRight();
								return;
						}
						else if(gameControl.gameState == CT_C2_GameControl.CT_C2_GameState.Digger2_Ready){
								trurkAnim.Play("CT_C2_Digger");
								gameControl.gameState = CT_C2_GameControl.CT_C2_GameState.Digger2_Action;
								trurkAnim.AnimationCompleted = HitCompleteDelegate;
								trurkAnim.AnimationEventTriggered = AnimationEventTriggered;
								SoundManager.PlaySFX(myAudioSource, actionSound,true);
								ClickRight();
								return;
						}
						else if(gameControl.gameState == CT_C2_GameControl.CT_C2_GameState.Digger3_Ready){
								trurkAnim.Play("CT_C2_Digger");
								gameControl.gameState = CT_C2_GameControl.CT_C2_GameState.Digger3_Action;
								trurkAnim.AnimationCompleted = HitCompleteDelegate;
								trurkAnim.AnimationEventTriggered = AnimationEventTriggered;
								SoundManager.PlaySFX(myAudioSource, actionSound,true);
								ClickRight();
								return;
						}
				}
				if(truckType == TruckType.Truck && hasMoved == false && gameControl.gameState == CT_C2_GameControl.CT_C2_GameState.TruckMoveOutReady){
						hasMoved = true;
						gameControl.TruckMoveOutScreen();
						SoundManager.PlaySFX(myAudioSource, moveOutSound,true,0,0.3f);
                        ClickRight();
						return;
				}
				else if(truckType == TruckType.Digger && hasMoved == false && gameControl.gameState == CT_C2_GameControl.CT_C2_GameState.DiggerMoveOutReady){
						hasMoved = true; 
						gameControl.DiggerMoveOutScreen();
						SoundManager.PlaySFX(myAudioSource, moveOutSound,true,0,0.3f);
                        ClickRight();
						return;
				}
				else if(truckType == TruckType.Roller && hasMoved == false && gameControl.gameState == CT_C2_GameControl.CT_C2_GameState.Roller_Ready){
						// Switching to Roller_Action at once makes the Roller_Ready check fail for
						// any further click. The animation waits 0.7 seconds to match the delay of
						// the roller's move-out tween.
						gameControl.gameState = CT_C2_GameControl.CT_C2_GameState.Roller_Action;
						Invoke("DelayPlayAnim",0.7f);
						hasMoved = true;
						gameControl.RollerMoveOutScreen();
						SoundManager.PlaySFX(myAudioSource, moveOutSound,true,0,0.5f);
                        ClickRight();
						return;
				}	
				
		}
		
		
		private void ReturnState()
		{
				selectRight.SetActive(false);
				selectWrong.SetActive(false);
				
		}
		
		private void DelayPlayAnim()
		{
				trurkAnim.Play("CT_C2_Roller");
		}

		/// <summary>
		/// Runs when the digging clip finishes: the action sound started in Click stops, and
		/// ActionProcess moves the game to the next dig or to the truck stage.
		/// </summary>
		void HitCompleteDelegate( tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip ) {
				myAudioSource.Stop();
				gameControl.ActionProcess();
		}
		
		void AnimationEventTriggered( tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip, int frameId )
		{
				// Frame 5 of the digging clip updates the ground sprite and frame 16 updates the
				// truck load. Both methods read gameState, which still holds the current
				// DiggerN_Action value while the clip plays.
				if(clip.name == "CT_C2_Digger" && frameId == 5){
						gameControl.SetGroundMud();
				}
				else if(clip.name == "CT_C2_Digger" && frameId == 16){ 
						gameControl.SetTruckMud(); 
				}
		}
	
}
