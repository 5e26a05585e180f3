/*
 * Drives the vehicle sequence through gameState: three digs, the truck leaving, the digger
 * leaving, the roller driving in, and the roller paving the road as it leaves. CT_C2_ActionButton
 * reads and writes gameState on clicks and calls the public methods here. Between steps this class
 * plays a spoken clip, and through PlaySpeakSound it switches to the next ready state only when
 * that clip ends. Tween OnComplete callbacks mark when vehicles have left, and Update starts the
 * roller once both the truck and the digger are gone.
 */
using UnityEngine;
using Holoville.HOTween;

public class CT_C2_GameControl : MonoBehaviour {
		public enum CT_C2_GameState{
				Speaking,
				Digger1_Ready,
				Digger1_Action,
				Digger2_Ready,
				Digger2_Action,
				Digger3_Ready,
				Digger3_Action,
				TruckMoveOutReady,
				DiggerMoveOutReady,
				DiggerAndTruckMoveOutReady,
				Roller_MoveIn,
				Roller_Moving,
				Roller_Ready,
				Roller_Action,
				GameEnd
		}
		public GameObject digger;
		public GameObject diggerRun;
		public GameObject truck;
		public GameObject roller;
		public GameObject truckMoveOutPoint;
		public GameObject groundMud;
		public GameObject truckMud;
		public GameObject wheelObject1;
		public GameObject wheelObject2;
		public GameObject wheelObject3;
		public GameObject diggerMoveOutPoint;
		public GameObject rollerMoveInPoint;
		public GameObject flagRoad;
		public GameObject diggerBtn;
		public GameObject rollerBtn;
		public GameObject truckBtn;
		/// <summary>
		/// Public so CT_C2_ActionButton can set the action states directly. Speaking is used while
		/// a clip plays, so no ready state accepts clicks during it.
		/// </summary>
		public CT_C2_GameState gameState;
		public AudioClip gameStartSound1;
		public AudioClip gameStartSound2;
		public AudioClip gameEndSound;
		public AudioClip rollerEngineSound;
		public AudioClip diggerSound;
		public AudioClip goodSound;
		public AudioClip selectDigger;
		public AudioClip selectDiggerMoveOut;
		public AudioClip goAhead;
		public AudioClip selectTruck;
		public AudioClip selectRoller;
		private AudioSource myAudioSource;
		public int diggerCount;
		private bool diggerMoveEnd;
		private bool truckMoveEnd;
		
	
	void Start () {
			GlobalVariable.LevelInitSettingData();//initialization
			myAudioSource = gameObject.GetComponent<AudioSource>();
			myAudioSource.spatialBlend = 0;	
			Invoke("SoundFirst",1);
			diggerRun.SetActive(false);
	}
	
	void Update () {
			// This fires once. truckMoveEnd is already true by then, because the digger move-out
			// only becomes ready after the truck's tween has ended.
			if(diggerMoveEnd && truckMoveEnd && gameState == CT_C2_GameState.DiggerAndTruckMoveOutReady){
					gameState = CT_C2_GameState.Roller_MoveIn;
			}
			if(gameState == CT_C2_GameState.Roller_MoveIn){
					// Moving to Roller_Moving in the same frame keeps RollerMoveIn from starting
					// again on later frames.
					gameState = CT_C2_GameState.Roller_Moving;
					RollerMoveIn();
			}
	}
	

	
	private void PlaySpeakSound(AudioClip sound,string soundEndFuncName){
		SoundManager.PlaySFX(myAudioSource, sound);
		// Invoke takes the method name as a string, so soundEndFuncName must match a method on
		// this component. The follow-up runs after the clip's full length.
		Invoke(soundEndFuncName,sound.length);
	}
	
	private void SoundFirst(){
		gameState = CT_C2_GameState.Speaking;
		PlaySpeakSound(gameStartSound1,"SoundFirst1");
	}
	
	private void SoundFirst1(){
		PlaySpeakSound(gameStartSound2,"SetDigger1_Ready");
	}
	
	private void SetDigger1_Ready(){
			gameState = CT_C2_GameState.Digger1_Ready;
			SoundManager.PlaySFX(myAudioSource, selectDigger);
	}
	
	private void GameEnd(){
		rollerBtn.GetComponent<AudioSource>().Stop();
		SoundManager.PlaySFX(myAudioSource, gameEndSound,false,0,0.4f);
		FindObjectOfType<SayEncourageForEndGame>().Ready();
	}
	
	
	public void ActionProcess(){
			if(gameState == CT_C2_GameState.Digger1_Action){
					diggerCount = 1;
					// Speaking blocks digger clicks until diggerSound ends and SetDigger2_Ready
					// runs.
					gameState = CT_C2_GameState.Speaking;
					PlaySpeakSound(diggerSound,"SetDigger2_Ready");
			}
			else if(gameState == CT_C2_GameState.Digger2_Action){
					diggerCount = 2;
					gameState = CT_C2_GameState.Speaking;
					PlaySpeakSound(diggerSound,"SetDigger3_Ready");
			}
			else if(gameState == CT_C2_GameState.Digger3_Action){
					diggerCount = 3;
					// gameState stays Digger3_Action until goodSound ends, which is a state no
					// Click branch accepts; then the truck stage opens.
					PlaySpeakSound(goodSound,"SetTruckMoveOutReady");
			}
	}
	
	private void SetDigger2_Ready(){
			gameState = CT_C2_GameState.Digger2_Ready;
	}
	
	private void SetDigger3_Ready(){
			gameState = CT_C2_GameState.Digger3_Ready;
	}
	
	
	public void SetGroundMud(){
			if(gameState == CT_C2_GameState.Digger1_Action){
					GameUtility.changeTK2dSpriteImage(groundMud,"C-ni0002");
			}
			else if(gameState == CT_C2_GameState.Digger2_Action){
					GameUtility.changeTK2dSpriteImage(groundMud,"C-ni0003");
			}
			else if(gameState == CT_C2_GameState.Digger3_Action){
					GameUtility.changeTK2dSpriteImage(groundMud,"C-ni0004");
			}
	}
	
	public void SetTruckMud(){
			if(gameState == CT_C2_GameState.Digger1_Action){
					// The truck load sprite is enabled on the first dig, and later digs change
					// only its image.
					truckMud.SetActive(true);
					GameUtility.changeTK2dSpriteImage(truckMud,"C-nioncar0001");
			}
			else if(gameState == CT_C2_GameState.Digger2_Action){
					GameUtility.changeTK2dSpriteImage(truckMud,"C-nioncar0002");
			}
			else if(gameState == CT_C2_GameState.Digger3_Action){
					GameUtility.changeTK2dSpriteImage(truckMud,"C-nioncar0003");
			}
	}
	
	private void SetTruckMoveOutReady(){
			gameState = CT_C2_GameState.TruckMoveOutReady;
			SoundManager.PlaySFX(myAudioSource, selectTruck);
	}
	
	private void SetDiggerMoveOutReady(){
			gameState = CT_C2_GameState.DiggerMoveOutReady;
	}

	public void TruckMoveOutScreen(){
			TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (truckMoveOutPoint.transform.position.x,truck.transform.position.y,truck.transform.position.z)).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).OnComplete(TruckMoveOutScreenEnd).Delay (0);
			HOTween.To (truck.transform, 10, parms);
			// All three wheels start turning with the truck's 10 second move to the x of
			// truckMoveOutPoint, while the truck keeps its y and z.
			wheelObject1.GetComponent<WheelControl>().WheelLeftRotate();
			wheelObject2.GetComponent<WheelControl>().WheelLeftRotate();
			wheelObject3.GetComponent<WheelControl>().WheelLeftRotate();
	}
	
	private void TruckMoveOutScreenEnd(){
			truckMoveEnd = true;
			truckBtn.GetComponent<AudioSource>().Stop();
			PlaySpeakSound(selectDiggerMoveOut,"SetDiggerMoveOutReady");
			
	}
	
	public void DiggerMoveOutScreen(){
			// The static digger is hidden and the running digger is moved instead. Its target
			// keeps the y and z of digger, not of diggerRun.
			digger.SetActive(false);
			diggerRun.SetActive(true);
			TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (diggerMoveOutPoint.transform.position.x,digger.transform.position.y,digger.transform.position.z)).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).OnComplete(DiggerMoveOutScreenEnd).Delay (0);
			HOTween.To (diggerRun.transform, 12, parms);
	}
	
	private void DiggerMoveOutScreenEnd(){
			diggerMoveEnd = true;
			diggerBtn.GetComponent<AudioSource>().Stop();
			// Setting this state lets Update start the roller on the next frame.
			gameState = CT_C2_GameState.DiggerAndTruckMoveOutReady;
	}
	
	private void RollerMoveIn(){
		TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (rollerMoveInPoint.transform.position.x,roller.transform.position.y,roller.transform.position.z)).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).OnComplete(RollerMoveInEnd).Delay (0);
		HOTween.To (roller.transform, 3, parms);
		// The animation and engine sound run only during the 3 second drive in, and
		// RollerMoveInEnd stops both before asking for the roller click.
		roller.GetComponent<tk2dSpriteAnimator>().Play("CT_C2_Roller");
		SoundManager.PlaySFX(myAudioSource, rollerEngineSound,true);
	}
	
	private void RollerMoveInEnd(){
			Debug.Log("RollerMoveInEnd");
			roller.GetComponent<tk2dSpriteAnimator>().Stop();
			myAudioSource.Stop();
			PlaySpeakSound(selectRoller,"SetRoller_Ready");
	}
	
	private void SetRoller_Ready(){
			gameState = CT_C2_GameState.Roller_Ready;
	}
	
	public void RollerMoveOutScreen(){
			// The roller leaves toward the x of truckMoveOutPoint over 18 seconds after a 0.7
			// second delay, and GameEnd runs when it arrives.
			TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (truckMoveOutPoint.transform.position.x,roller.transform.position.y,roller.transform.position.z)).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).OnComplete(GameEnd).Delay (0.7f);
			HOTween.To (roller.transform, 18f, parms);
			RollerForRoad();
	}
	
	private void RollerForRoad(){
			// Scales flagRoad to an x of -27.67 over 9.5 seconds, starting 1.1 seconds in, so the
			// road grows while the roller is still moving. This tween ends at 10.6 seconds, before
			// the roller's move ends at 18.7.
			TweenParms parms = new TweenParms ().Prop ("localScale", new Vector3 (-27.67f,1,1)).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).Delay (1.1f);
			HOTween.To (flagRoad.transform, 9.5f, parms);
	}
	
}
