/*
 * Drives the lift's up and down buttons, each of which moves the repair base 0.6 units over one
 * second. A move starts only when the base is stopped and the last move went the other way, and
 * down is allowed only after the first up. When the first move ends, this class tells the scene
 * control to start the questions.
 */
using UnityEngine;
using Holoville.HOTween;

public class BD_B1_TeleControl : MonoBehaviour
{

	enum State
	{
		UP,
		STOP,
		DOWN
	}
	
	public GameObject repartBaseObject;
	/// <summary>
	/// prev_state keeps the last direction, so pressing the same button twice in a row does
	/// nothing.
	/// </summary>
	State state = State.STOP;
	State prev_state = State.STOP;
	public GameObject btnHelpTip;
	public AudioClip downSound;
	
	private BD_B1_SceneControl gameContrl;
	private bool hasBegin;

	void Start ()
	{
		
		gameContrl = FindObjectOfType<BD_B1_SceneControl>();
		state = State.STOP;
		prev_state = State.STOP;
		
		Show();
	}
	
	private void Show()
	{
		TweenParms tp = new TweenParms();
		tp.Prop("position",new Vector3(0, 8, 0), true);
		tp.Ease(EaseType.EaseOutBack);
		tp.Loops(1, LoopType.Yoyo);
		tp.Delay(1.0f);
		// The control drops in from 8 units above, after a one second delay.
		HOTween.From(transform,0.9f, tp);
		SoundManager.PlaySFX(downSound,false,1);
	}

	public void ShowHelpTip(){
		btnHelpTip.GetComponent<ObjectScaleInOutControl>().ScaleInOut();
	}
	
	void BtnUp_Click()
	{
		btnHelpTip.SetActive(false);
		if(state != State.STOP || prev_state == State.UP)
			return;
		if(state == State.STOP)
		{
			hasBegin = true;
			state = State.UP;
			prev_state = State.UP;
			TweenParms tp = new TweenParms();
			tp.Prop("position",new Vector3(0, 0.6f, 0), true);
			tp.Ease(EaseType.Linear);
			tp.Loops(1, LoopType.Yoyo);
			tp.OnComplete(RepartBaseMoveEnd);
			HOTween.To(repartBaseObject.transform,1f, tp);
		}
	}
	
	void BtnDown_Click()
	{
		if(state != State.STOP || prev_state == State.DOWN || !hasBegin)
			return;
		if(state == State.STOP)
		{
			state = State.DOWN;
			prev_state = State.DOWN;
			TweenParms tp = new TweenParms();
			tp.Prop("position",new Vector3(0, -0.6f, 0), true);
			tp.Ease(EaseType.Linear);
			tp.Loops(1, LoopType.Yoyo);
			tp.OnComplete(RepartBaseMoveEnd);
			HOTween.To(repartBaseObject.transform,1f, tp);
		}
	}

	void RepartBaseMoveEnd()
	{
		state = State.STOP;
		
		// beginShowQuestion makes sure only the first finished move starts the questions, 0.6
		// seconds later.
		if(!gameContrl.beginShowQuestion)
		{
			gameContrl.beginShowQuestion = true;
			Invoke("AnswerPanelMoveToScreen",0.6f);
		}

	}

	void AnswerPanelMoveToScreen()
	{
		gameContrl.AnswerPanelMoveToScreen();
	}
}
