/*
 * Lets the wash remote's two buttons act only in the matching game state. Each button shows its
 * pressed object until the jet it started ends and calls the matching reset method.
 */
using UnityEngine;

public class BD_B2_TeleControl : MonoBehaviour
{
	public GameObject bubbleButton1;
	public GameObject bubbleButton2;
	public GameObject waterButton1;
	public GameObject waterButton2;
	private BD_B2_SceneControl gameControl;

	void Start ()
	{	
		gameControl = FindObjectOfType<BD_B2_SceneControl>();
		bubbleButton2.SetActive(false);
		waterButton2.SetActive(false);
	}
	
	void OnBubbleButtonDown()
	{
		// The same check as in StartBubble, so the pressed look shows only when the bubble jet
		// really starts.
		if(gameControl.gameState == BD_B2_SceneControl.GAME_STATE.Can_BUBBLE_ON){
			bubbleButton2.SetActive(true);
			gameControl.StartBubble();
		}
	}

	public void SetBubbleButtonNormal(){
		bubbleButton2.SetActive(false);
	}
	
	void OnWaterButtonDown()
	{
		// The water jet starts once: StartWater moves the state on from Can_WATER_CLEANED.
		if(gameControl.gameState == BD_B2_SceneControl.GAME_STATE.Can_WATER_CLEANED){
			gameControl.StartWater();
			waterButton2.SetActive(true);
		}
	}
	
	public void SetWaterButtonNormal(){
		waterButton2.SetActive(false);
	}
}
