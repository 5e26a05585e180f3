/*
 * Runs a car repair game. It shuffles the broken car parts, shows the first three, and then asks
 * one question per shown part on an answer panel that slides in and out. The questions start when
 * the lift control finishes its first move and calls AnswerPanelMoveToScreen, which builds three
 * answer buttons for the current broken part. A click on the button with id 1 swaps that part for
 * its repaired version, plays an effect and sends the panel out again. Sending the panel out
 * chains back to AnswerPanelMoveToScreen until the third part is fixed; GameEnd then shows the
 * award one second later.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class BD_B1_SceneControl : MonoBehaviour
{
	public GameObject[] bad_parts;
	public GameObject[] good_parts;
	public GameObject[] questionPlacePoints;
	public GameObject questionBtnPrefab;
	public GameObject good_window1;
	public GameObject good_door1;
	public GameObject good_backmirror1;
	public GameObject good_wheel;
	public GameObject answerPanel;
	public GameObject particlePrefab;

	public List<Sprite> spritesForGame;
	public bool beginShowQuestion;
	public GameObject awardObject;
	public AudioClip gameStartSound1;
	public AudioClip effectGlassSound;
	public AudioClip effectRepairSound1;
	public AudioClip effectRepairSound2;
	public AudioClip effectRepairSound3;
	public AudioClip effectRepairSound4;
	public AudioClip effectDownSound;
	public AudioClip wrongSound;
	public AudioClip clickUpBtnSound;
	public AudioClip pleaseRepairSound;
	public BD_B1_TeleControl teleControl;

	private int currentQuestionRound;
	private bool isGameEnd;
	/// <summary>
	/// This is both the number of broken parts shown and the number of rounds, so bad_parts needs
	/// at least this many entries.
	/// </summary>
	private int needShowBadPartCount = 3;
	/// <summary>
	/// A right answer clears this, so later clicks do nothing until CreateQuestion builds the next
	/// question.
	/// </summary>
	private bool canClickAnswerBtn = true;
	/// <summary>
	/// Holds the current question's buttons so the next round can destroy them; its length of three
	/// means questionPlacePoints can hold at most three points.
	/// </summary>
	private GameObject[] questionBtns = new GameObject[3];
	private AudioSource myAudioSource;
	/// <summary>
	/// Keeps the source of the last repair effect so it can be stopped when the next question
	/// slides in.
	/// </summary>
	private AudioSource repairAudioSource;
	
	void Start ()
	{
		GlobalVariable.LevelInitSettingData();
		myAudioSource = GetComponent<AudioSource>();
		myAudioSource.spatialBlend = 0f;

		canClickAnswerBtn = true;
		InitData();
		
		Invoke("SoundBegin1",1);
	}
	
	void SoundBegin1()
	{
		SoundManager.PlaySFX(myAudioSource,gameStartSound1);
		// Starts the second prompt when the first clip ends.
		Invoke("SoundBegin2",gameStartSound1.length);
	}
	
	void SoundBegin2()
	{
		SoundManager.PlaySFX(myAudioSource,clickUpBtnSound);//请先点击按钮
		teleControl.ShowHelpTip();
	}
	
	private void InitData()
	{
		foreach(GameObject good_part in good_parts)
		{
			good_part.SetActive(false);
		}
		
		// After the shuffle, the first three entries are this game's broken parts, in the order
		// their questions are asked.
		bad_parts = GameUtility.RandomSort<GameObject>(bad_parts);
		for(int i = 0;i < bad_parts.Length;i++)
		{
			if(i < needShowBadPartCount)
			{
				bad_parts[i].SetActive(true);
			}
			else
			{
				// Parts not in play are hidden, and for these four names the intact version is
				// shown in their place.
				bad_parts[i].SetActive(false);
				if(bad_parts[i].name == "Bad_WindowA"){
					good_window1.SetActive(true);
				}
				if(bad_parts[i].name == "Bad_Door"){
					good_door1.SetActive(true);
				}
				if(bad_parts[i].name == "Bad_Wheel"){
					good_wheel.SetActive(true);
				}
				if(bad_parts[i].name == "Bad_Backmirror"){
					good_backmirror1.SetActive(true);
				}
			}
		}
		TweenParms tp = new TweenParms();
		tp.Prop("position",new Vector3(0, 2, 0), true);
		tp.Ease(EaseType.EaseOutBack);
		tp.Loops(1, LoopType.Yoyo);
        // A zero-length tween raises the panel 2 units at once; the relative -2 move in
        // AnswerPanelMoveToScreen later brings it back down.
        HOTween.To(answerPanel.transform,0, tp);	
		
		
	}

	/// <summary>
	/// 显示答案列表
	/// </summary>
	private void ShowAnswerPanel(){
		TweenParms tp = new TweenParms();
		tp.Prop("position",new Vector3(0, 4, 0), true);
		tp.Ease(EaseType.EaseOutBack);
		tp.Loops(1, LoopType.Yoyo);
		tp.Delay(2.0f);
		// The panel starts 4 units above its spot and returns over 0.6 seconds, after a 2 second
		// delay.
		HOTween.From(answerPanel.transform,0.6f, tp);
	}

	/// <summary>
	/// 隐藏答案列表
	/// </summary>
	private void AnswerPanelMoveOutScreen(){
		TweenParms tp = new TweenParms();
		tp.Prop("position",new Vector3(0, 2, 0), true);
		tp.Ease(EaseType.EaseOutBack);
		tp.Loops(1, LoopType.Yoyo);
		tp.Delay(1.0f);
		// On the last round GameEnd has already set isGameEnd, so the panel leaves without
		// chaining another question.
		if(!isGameEnd){
			tp.OnComplete(AnswerPanelMoveToScreen);
		}
		HOTween.To(answerPanel.transform,0.55f, tp);
		SoundManager.PlaySFX(effectDownSound,false,0.0f,float.MaxValue, float.MaxValue);
	}

	/// <summary>
	/// 显示答案列表
	/// </summary>
	public void AnswerPanelMoveToScreen(){
		if(repairAudioSource){
			repairAudioSource.Stop();
		}
		// The next question is built before the move, so its buttons, parented to the panel, ride
		// down with it.
		CreateQuestion();
		TweenParms tp = new TweenParms();
		tp.Prop("position",new Vector3(0, -2, 0), true);
		tp.Ease(EaseType.EaseOutBack);
		tp.Loops(1, LoopType.Yoyo);
		tp.Delay(0.0f);
		HOTween.To(answerPanel.transform,0.55f, tp);
		SoundManager.PlaySFX(effectDownSound,false);
	}

	private void CreateQuestion(){
		// The counter starts at 0, so the first call makes it 1 and asks about bad_parts[0].
		currentQuestionRound++;
		if(currentQuestionRound == 1){
			SoundManager.PlaySFX(myAudioSource,pleaseRepairSound);//请先修理
		}
		if(currentQuestionRound > 1){
			foreach(GameObject btn in questionBtns){
				if(btn){
					Destroy(btn);
				}
			}
			canClickAnswerBtn = true;
		}
		// Ids 1 to 3 are shuffled so the right answer, id 1, lands on a random place point.
		int[] randoms = { 1, 2 ,3 };
		randoms = GameUtility.RandomSort<int>(randoms);
		int index = 0;
		foreach(GameObject questionPoint in questionPlacePoints)
		{
			GameObject questionBtn = (GameObject) Instantiate(questionBtnPrefab,questionPoint.transform.position, transform.rotation);
			questionBtn.transform.parent = answerPanel.transform;
			questionBtn.name = "QT" + randoms[index].ToString();
			BD_B1_QuestionBtn btnControl = questionBtn.GetComponent<BD_B1_QuestionBtn>();
			// This value goes to each button for the current part; names not listed keep 1.
			float highlightCoefficientValue = 1;
			string badpartName = bad_parts[currentQuestionRound-1].name;
			if(badpartName == "Bad_Backmirror")
			{
				highlightCoefficientValue = 1.0f;
			}
			else if(badpartName == "Bad_Carcover")
			{
				highlightCoefficientValue = 0.4f;
			}
			else if(badpartName == "Bad_Door")
			{
				highlightCoefficientValue = 0.26f;
			}
			else if(badpartName == "Bad_Lights")
			{
				highlightCoefficientValue = 1.0f;
			}
			else if(badpartName == "Bad_WindowA")
			{
				highlightCoefficientValue = 0.65f;
			}
			else if(badpartName == "Bad_Wheel")
			{
				highlightCoefficientValue = 0.77f;
			}
			
			// For example, Bad_Door with id 2 gives Door2, the name passed to the button along
			// with spritesForGame.
			var spriteReplaceName = badpartName.Replace("Bad_",string.Empty) + randoms[index];
			Debug.Log("spriteName:"+spriteReplaceName);
			
			btnControl.InitData(highlightCoefficientValue,spritesForGame,spriteReplaceName);
			btnControl.questionId = randoms[index];
			
			questionBtns[index] = questionBtn;
			index++;
		}
	}

	public void CheckAnswerClick(int btnQuestionId,GameObject btn){
		if(!canClickAnswerBtn){
			return;
		}
		// Only id 1 is correct; any other id plays the wrong sound and leaves the question open
		// for another try.
		if(btnQuestionId == 1)
		{
			Debug.Log("Right");
			canClickAnswerBtn = false;
			AudioClip rechangePartSound = effectRepairSound1;//rechange
			string badpartName = bad_parts[currentQuestionRound-1].name;
			Vector3 blinkPosition = Vector3.zero;
			// The broken part is found by name, and GameObject.Find only returns active objects,
			// so the shown part is the one hidden here.
			GameObject bad_part = GameObject.Find(badpartName);
			if(bad_part){
				bad_part.SetActive(false);
				blinkPosition = bad_part.transform.position;
			}

			foreach(GameObject good_part in good_parts)
			{
				// Good parts are matched by the name without the Bad_ prefix, so Bad_Lights turns
				// on a good part named Lights.
				if(good_part.name == badpartName.Replace("Bad_",string.Empty))
				{
					good_part.SetActive(true);
				}
			}
			// These three names set their own good object, blink spot and sound; Bad_Wheel keeps
			// effectRepairSound1 and the broken part's position.
			if(badpartName == "Bad_WindowA"){
				good_window1.SetActive(true);
				blinkPosition = good_window1.transform.position;
				rechangePartSound = effectGlassSound;
			}
			if(badpartName == "Bad_Door"){
				good_door1.SetActive(true);
				blinkPosition = good_door1.transform.position;
				rechangePartSound = effectRepairSound4;
			}
			if(badpartName == "Bad_Backmirror"){
				good_backmirror1.SetActive(true);
				blinkPosition = good_backmirror1.transform.position;
				rechangePartSound = effectRepairSound3;
			}
			if(badpartName == "Bad_Carcover" || badpartName == "Bad_Lights"){
				rechangePartSound = effectRepairSound1;
			}
			
			CreateParticle(blinkPosition);
			repairAudioSource = SoundManager.PlaySFX(rechangePartSound);
			btn.SetActive(false);
			// GameEnd must run before AnswerPanelMoveOutScreen so that isGameEnd is already set
			// and no further round is chained.
			if(currentQuestionRound >= needShowBadPartCount){//修理完成
				GameEnd();
				AnswerPanelMoveOutScreen();
			}else{
				AnswerPanelMoveOutScreen();
			}
		} else {
			SoundManager.PlaySFX(wrongSound);
		}
	}
	
	private void CreateParticle(Vector3 position)
	{
		Instantiate(particlePrefab,position, transform.rotation);
	}
	
	private void GameEnd()
	{
		isGameEnd = true;
		Debug.Log("GameEnd");
		Invoke("GoToNextScene",1);
	}
	
	void GoToNextScene ()
	{
		awardObject.SetActive(true);
		FindObjectOfType<SayEncourageForEndGame>().Ready();
	}

}
