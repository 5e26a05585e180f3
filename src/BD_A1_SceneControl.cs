/*
 * Runs the start and end of a body-parts scene. Start resets level data, has the BodyPartsInit
 * component on the same object set up the scene, and plays the start sound one second later. When
 * BodyPartsInit raises its end event, OnEnd plays the end sound, shows the award object and
 * prepares SayEncourageForEndGame.
 */
using UnityEngine;

public class BD_A1_SceneControl : MonoBehaviour {

	public AudioClip gameStartSound1;
	public AudioClip gameEndSound;

	public bool isForClothing = false;
	public GameObject awardObject;

	AudioSource myAudioSource;
	// Use this for initialization
	void Start () {
		
		GlobalVariable.LevelInitSettingData();
		myAudioSource = this.GetComponent<AudioSource>();
		myAudioSource.spatialBlend = 0f;
		
		Invoke("SoundBegin1",1);
		Game_Begin();

		// The handler is attached only after InitScene has returned, so an end event raised during
		// InitScene itself would not reach OnEnd.
		GetComponent<BodyPartsInit>().OnEnd +=new BodyPartsInit.EventHandler(OnEnd);
	}

	void SoundBegin1(){
		SoundManager.PlaySFX(myAudioSource,gameStartSound1,false,0,float.MaxValue,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
	}

	void Game_Begin(){
		
		GetComponent<BodyPartsInit>().InitScene();

	
	}

	void OnEnd(GameObject e){
		SoundManager.PlaySFX(myAudioSource,gameEndSound,false,0,0.4f,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
		awardObject.SetActive(true);
		// isForClothing picks ReadyForClothing instead of Ready.
		if(isForClothing){
			FindObjectOfType<SayEncourageForEndGame>().ReadyForClothing();
		}
		else{
			FindObjectOfType<SayEncourageForEndGame>().Ready();
		}
	}
}
