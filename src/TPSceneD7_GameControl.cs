/*
 * Sequences the D7 scene in two stages. Awake subscribes to the OnEnd events of the drag and
 * shove-mud controllers. Start plays the ready sound and starts the drag stage. When that stage
 * ends, its panel is destroyed, the sand sound plays and the shove-mud stage starts; when that
 * ends, the encouragement begins.
 */
using UnityEngine;

public class TPSceneD7_GameControl : MonoBehaviour 
{
	public GameObject GangDragPanel;
	public GameObject ShoveMudPanel;
	public AudioClip SoundReady;
	public AudioClip SoundRecoverSand;
	public SayEncourageForEndGame sayEncourageForEndGame;

	private AudioSource myAudioSource;

	public void Awake ()
	{
		GangDragPanel.GetComponent<TPSceneD7_GangDragControl>().OnEnd += OnGangDragControlEnd;
		ShoveMudPanel.GetComponent<TPSceneD7_ShoveMudControl>().OnEnd += OnShoveMudControlEnd;
	}

	public void Start ()
	{
		GlobalVariable.LevelInitSettingData();
		this.myAudioSource = GetComponent<AudioSource>();

		// 場景音播放
		if (SoundReady != null)
		{
			SoundManager.PlaySFX(myAudioSource, SoundReady, false, 0);
		}

		// 機關搬運遊戲, 啟動訊息傳遞
		GangDragPanel.GetComponent<TPSceneD7_GangDragControl>().Action();
	}

	public void OnGangDragControlEnd (GameObject e)
	{
		// Destroy waits until the end of the frame. CarLeave reparents both pillars to the
		// shove-mud panel right after raising OnEnd, so the pillars are moved out before this
		// panel goes.
		Destroy(GangDragPanel);

		// 沙堆還原
		if (SoundRecoverSand != null)
		{
			SoundManager.PlaySFX(myAudioSource, SoundRecoverSand, false, 0);
		}
		ShoveMudPanel.GetComponent<TPSceneD7_ShoveMudControl>().Action();
	}

	public void OnShoveMudControlEnd (GameObject e)
	{
		this.sayEncourageForEndGame.Ready();
	}
}
