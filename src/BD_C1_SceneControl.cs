/*
 * Starts the body parts game. It saves the BD1 flag, plays the intro one second in and sets up the
 * scene through BodyPartsInit. When that component raises OnEnd, it shows the award, plays the
 * engine sound and starts the ending praise.
 */
using UnityEngine;

public class BD_C1_SceneControl : MonoBehaviour
{
	public AudioClip gameStartSound;
	public AudioClip enginSound;
	private AudioSource myAudioSource;
	public GameObject awardObject;

	
	void Start ()
	{
		GlobalVariable.LevelInitSettingData();//音乐设置
		GameManager.Instance().SaveHasGoneToNewGameFlag("BD1");
		myAudioSource = GetComponent<AudioSource>();
		myAudioSource.spatialBlend = 0f;
		Invoke("SoundFirst",1f);
		Game_Begin();
		GetComponent<BodyPartsInit>().OnEnd += OnEnd;
	}
	
	void SoundFirst()
	{
		SoundManager.PlaySFX(myAudioSource,gameStartSound);
	}
	
	void Game_Begin()
	{
		GetComponent<BodyPartsInit>().InitScene();
	}

	public bool isForClothing;
	void OnEnd(GameObject e)
	{
		awardObject.SetActive(true);
		SoundManager.PlaySFX(myAudioSource,enginSound,false,0,0.4f);
		// isForClothing picks which ending praise call is made.
		if(isForClothing){
			FindObjectOfType<SayEncourageForEndGame>().ReadyForClothing();
		}else{
			FindObjectOfType<SayEncourageForEndGame>().Ready();
		}
	}
}
