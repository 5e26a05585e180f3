/*
 * Runs the truck wash game as a state machine held in gameState. Each step unlocks the next: the
 * truck's arrival sets INIT, and a hint one second later sets Can_BUBBLE_ON. StartBubble then
 * moves to BUBBLE_ON, the bubble jet calls SetCan_WATER_CLEANED, and StartWater moves to
 * WATER_CLEANED. ShowStar flashes the stars and shows the award.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using System.Collections.Generic;

public class BD_B2_SceneControl : MonoBehaviour
{
	public GameObject truck;
	public GameObject teleControl;
	public GameObject waterJet;
	public GameObject bubbleJet;
	public GameObject starsObj1;
	public GameObject starsObj2;
	public GameObject GameEndGiftsControlObj;
	
	public AudioClip starSound;
	public AudioClip downSound;
	public WheelControl[] wheelControls;
	
	public enum GAME_STATE
	{
		NOT_ENTER,
		INIT,
		Can_BUBBLE_ON,
		BUBBLE_ON,
		Can_WATER_CLEANED,
		WATER_CLEANED,
		FINISH}
	;
	public GameObject awardObject;
	public AudioClip gameStartSound1;
	public AudioClip bubbleSpeakSound;
	public AudioClip waterSpeakSound;
	/// <summary>
	/// The remote control reads this to decide whether its buttons respond.
	/// </summary>
	public GAME_STATE gameState;
	private float delayTime = 0.1f;
	private float moveTime = 4f;
	private AudioSource myAudioSource;
	
	void Start ()
	{
		GlobalVariable.LevelInitSettingData();//音乐设置
		myAudioSource = GetComponent<AudioSource>();
		myAudioSource.spatialBlend = 0f;
		gameState = GAME_STATE.NOT_ENTER;
		MoveInTruck();
		TeleControlShow();
		Invoke("SoundBegin1",1);
	}
	
	void SoundBegin1()
	{
		SoundManager.PlaySFX(myAudioSource,gameStartSound1);
	}
	
	public void MoveInTruck()
	{
		TweenParms tp = new TweenParms();
		// A relative From tween: the truck starts 11 units left of where it was placed and drives
		// in over moveTime (4 seconds) after a 1 second delay.
		tp.Prop("position", new Vector3(-11, 0, 0), true);
		tp.AutoKill(true);
		tp.Ease(EaseType.Linear);
		tp.Loops(1, LoopType.Yoyo);
		tp.Delay(1);
		tp.OnComplete(MoveComplete);
		HOTween.From(truck.transform,moveTime, tp);
		// The wheels spin during the drive and stop in MoveComplete.
		RightRotateWheel();
	}
	
	void MoveComplete()
	{
		gameState = GAME_STATE.INIT;
		StopRotateWheel();
		Invoke("CheckBubbleHint",1f);
	}
	
	void RightRotateWheel()
	{
		if(wheelControls == null)
			return;
		for(int i = 0;i < wheelControls.Length;i++)
		{
			wheelControls[i].WheelRightRotate();
		}
	}
	
	void StopRotateWheel()
	{
		if(wheelControls == null)
			return;
		for(int i = 0;i < wheelControls.Length;i++)
		{
			wheelControls[i].WheelStopRotate();
		}
	}
	
	void TeleControlShow()
	{
		TweenParms tp = new TweenParms();
		tp.Prop("position",new Vector3(0, 8, 0), true);
		tp.Ease(EaseType.EaseOutBack);
		tp.Loops(1, LoopType.Yoyo);
		// 5.3 seconds is the truck's 1 second delay plus its 4 second drive plus 0.3, so the
		// remote drops in just after the truck stops.
		tp.Delay(5.3f);
		HOTween.From(teleControl.transform,0.9f, tp);
		SoundManager.PlaySFX(downSound,false, 5.3f);
	}

	private void CheckBubbleHint(){
		// Only moves on from INIT, so the bubble hint plays once.
		if(gameState == GAME_STATE.INIT){
			SoundManager.PlaySFX(myAudioSource,bubbleSpeakSound);
			gameState = GAME_STATE.Can_BUBBLE_ON;
		}
	}
	
	public void StartWater()
	{
		// Calls outside Can_WATER_CLEANED are ignored, so the water can only start after the
		// bubble step, and only once.
		if(gameState == GAME_STATE.Can_WATER_CLEANED){
			waterJet.SetActive(true);
			gameState = GAME_STATE.WATER_CLEANED;
		} else {
			
		}
	}
	
	public void StartBubble()
	{
		if(gameState == GAME_STATE.Can_BUBBLE_ON)
		{
			bubbleJet.SetActive(true);
			gameState = GAME_STATE.BUBBLE_ON;
		} else {
			
		}
	}
	
	public void SetCan_WATER_CLEANED(){
		gameState = GAME_STATE.Can_WATER_CLEANED;
	}
	
	public void ShowStar()
	{
		SoundManager.PlaySFX(starSound,false,0,2f);
		StartCoroutine(StarLighting());
		// The award appears 0.5 seconds in, while the stars keep flashing.
		Invoke("GoToNextScene",0.5f);
	}
	
	IEnumerator StarLighting()
	{
		int i = 0;
		// 30 cycles of two half-second frames give about 30 seconds of flashing before both star
		// sets are hidden.
		while(i < 30)
		{
			starsObj1.SetActive(true);
			starsObj2.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			starsObj1.SetActive(false);
			starsObj2.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			i++;
		}
		starsObj1.SetActive(false);
		starsObj2.SetActive(false);
	}
	
	void GoToNextScene ()
	{
		awardObject.SetActive(true);
		FindObjectOfType<SayEncourageForEndGame>().Ready();
	}

	public void PlayWaterSpeakSound(){
		SoundManager.PlaySFX(myAudioSource,waterSpeakSound);
	}
}
