/*
 * Starts the D6 scene. Awake subscribes to the board's OnEnd, so the handler is in place before
 * Start calls Action. Start plays the ready sound and schedules the material-frame sound for after
 * the ready clip's length, or right away when there is no clip. When all three picks are done, the
 * end-of-game encouragement begins.
 */
using UnityEngine;

public class TPSceneD6_GameControl : MonoBehaviour 
{
	public GameObject board;
	public AudioClip SoundReady;
	public AudioClip SoundDisplayMeterial;
	public SayEncourageForEndGame sayEncourageForEndGame;

	private AudioSource myAudioSource;

	public void Awake ()
	{
		this.board.GetComponent<TPSceneD6_Board>().OnEnd += WhenChooseOver;
	}

	public void Start ()
	{
		this.myAudioSource = GetComponent<AudioSource>();

		GlobalVariable.LevelInitSettingData();

		if (SoundReady != null) {
			SoundManager.PlaySFX(myAudioSource, SoundReady, false, 0);
		}

		this.board.GetComponent<TPSceneD6_Board>().Action();

		// 播放材料框出現音效
		Invoke ("SoundPlay_DisplayMeterial", this.SoundReady != null ? this.SoundReady.length : 0);
	}

	public void SoundPlay_DisplayMeterial ()
	{
		if (SoundDisplayMeterial != null) {
			SoundManager.PlaySFX(myAudioSource, SoundDisplayMeterial, false, 0);
		}
	}

	public void WhenChooseOver (GameObject go)
	{
		this.sayEncourageForEndGame.Ready();
	}
}
