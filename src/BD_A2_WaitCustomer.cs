using UnityEngine;
using System.Collections;

/// <summary>
/// A passenger waiting at the stop, waving two alternating hand sprites until tapped to board.
/// </summary>
public class BD_A2_WaitCustomer : MonoBehaviour {

	public GameObject hand1;
	public GameObject hand2;

	private BD_A2_SceneControl gameControl;

	void Start()
	{
		gameControl = GameObject.FindObjectOfType<BD_A2_SceneControl>();

		// Starts from hand1 shown so the first wave swap in ShakeHand has a known state.
		hand1.SetActive(true);
		hand2.SetActive(false);
		// Started by name so Click_TakeOn can stop it by the same string.
		StartCoroutine("ShakeHand");
	}

	#region Click

	void Click_TakeOn()
	{
		// Boards only once the bus has halted at the stop.
		if (gameControl.carState != BD_A2_SceneControl.CarState.Stop) return;
		// Shortens the fade to 0.2 s before fading, so the passenger vanishes quickly on boarding.
		GetComponent<FadeChangeControlForSprite>().fadeOutTime = 0.2f;
		GetComponent<FadeChangeControlForSprite>().FadeOut();
		// Both hands are hidden after stopping so no half-finished wave stays visible.
		StopCoroutine("ShakeHand");
		hand1.SetActive(false);
		hand2.SetActive(false);
		gameControl.CustomerTakeOnBus();
	}
	#endregion

	void ShowIcon()
	{

	}

	IEnumerator ShakeHand()
	{
		// 10000 cycles of 1.2 s each is over three hours, long enough to run for the whole scene.
		for(int i = 0; i < 10000; i++)
		{
			yield return new WaitForSeconds(0.6f);
			hand1.SetActive(false);
			hand2.SetActive(true);	
			yield return new WaitForSeconds(0.6f);
			hand1.SetActive(true);
			hand2.SetActive(false);

		}
	}

}
