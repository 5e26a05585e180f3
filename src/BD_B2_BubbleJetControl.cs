/*
 * Emits bubbles from createPointTS while enabled. When the jet ends, it moves the wash scene to
 * the water step, plays the water prompt, resets the bubble button and hides itself.
 */
using UnityEngine;

public class BD_B2_BubbleJetControl : MonoBehaviour {

	private bool canCreate;
	public GameObject bubblePrefab;
	public Transform createPointTS;
	private int count;
	
	// Update is called once per frame
	void Update () {

		if(canCreate){
			// One bubble every 20 frames, at counts 0, 20, 40 and so on; the count is not reset
			// when emission stops.
			if(count % 20 == 0){
				CreateBubble();
			}
			count++;
		}

	}

	void CanCreateBubble(){
		canCreate = true;
	}

	void StopCreateBubble(){
		canCreate = false;
	}

	void EndBubbleJet(){
		BD_B2_SceneControl gameControl = FindObjectOfType<BD_B2_SceneControl>();
		gameControl.SetCan_WATER_CLEANED();
		GetComponent<AudioSource>().Stop();
		gameControl.PlayWaterSpeakSound();
		FindObjectOfType<BD_B2_TeleControl>().SetBubbleButtonNormal();
		this.gameObject.SetActive(false);
	}

	void CreateBubble(){
		if(bubblePrefab){
			Instantiate(bubblePrefab, createPointTS.position,transform.rotation);
		}
	}
}
