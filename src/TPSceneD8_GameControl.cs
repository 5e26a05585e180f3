/*
 * Sequences ten build steps in a fixed order: base floor, pillar, wall, roof structure, roof
 * cover, chimney, window, door, stair and painting. Awake hooks each panel's OnEnd to an After
 * handler. That handler plays the next narration, calls the next panel's Action, advances the
 * caption and plays the placement sound. Start plays the ready clip and starts the first step when
 * it ends. Finishing the painting step plays the worker animations, and then the award is shown.
 */
using UnityEngine;

public class TPSceneD8_GameControl : MonoBehaviour
{
	public GameObject BaseFloorPanel;
	public GameObject StandedPillarPanel;
	public GameObject BuildWallPanel;
	public GameObject CoverRoofPanel;
	public GameObject CoverTopPanel;
	public GameObject ErectChimneyPanel;
	public GameObject SetWindowPanel;
	public GameObject SetDoorPanel;
	public GameObject LayStairPanel;
	public GameObject PaintingWallPanel;
	public AudioClip SoundReady;
	public AudioClip SoundFoundation;
	public AudioClip SoundPillar;
	public AudioClip SoundWall;
	public AudioClip SoundRoofStructure;
	public AudioClip SoundRoofCover;
	public AudioClip SoundChimney;
	public AudioClip SoundWindow;
	public AudioClip SoundDoor;
	public AudioClip SoundStair;
	public AudioClip SoundPaint;
	public AudioClip SoundSelectProject;
	public AudioClip placeEffectSound;
	public string[] textGroupSC;
	public string[] textGroupTC;	
	/// <summary>
	/// A single index serves both caption arrays. It stops at the last entry of the array in use,
	/// so any later calls repeat that entry.
	/// </summary>
	int current_text_id = 0;
	AudioSource myAudioSource;

	public tk2dSpriteAnimator worker1_anim;
	public tk2dSpriteAnimator worker2_anim;
	public GameObject text_obj;
	public GameObject awardObj;
	public SayEncourageForEndGame sayEncourageForEndGame;
	
	// Use this for initialization
	public void Awake()
	{
		// Subscribing in Awake means every panel's OnEnd is wired before Start begins the first
		// step.
		BaseFloorPanel.GetComponent<TPSceneD8_BaseFloorControl>().OnEnd += AfterBaseFloor;
		StandedPillarPanel.GetComponent<TPSceneD8_StandedPillarControl>().OnEnd += AfterStandedPillar;
		BuildWallPanel.GetComponent<TPSceneD8_BuildWallControl>().OnEnd += AfterBuildWall;
		CoverRoofPanel.GetComponent<TPSceneD8_CoverRoofControl>().OnEnd += AfterCoverRoof;
		CoverTopPanel.GetComponent<TPSceneD8_CoverTopControl>().OnEnd += AfterCoverTop;
		ErectChimneyPanel.GetComponent<TPSceneD8_ErectChimneyControl>().OnEnd += AfterErectChimney;
		SetWindowPanel.GetComponent<TPSceneD8_SetWindowControl>().OnEnd += AfterSetWindow;
		SetDoorPanel.GetComponent<TPSceneD8_SetDoorControl>().OnEnd += AfterSetDoor;
		LayStairPanel.GetComponent<TPSceneD8_LayStairControl>().OnEnd += AfterLayStair;
		PaintingWallPanel.GetComponent<TPSceneD8_PaintingWallControl>().OnEnd += AfterPaintingWall;
	}
	
	// Use this for initialization
	public void Start()
	{
		GlobalVariable.LevelInitSettingData();

		// This AudioSource is used only for the ready clip. Later sounds go through
		// SoundManager.PlaySFX without a source.
		myAudioSource = GetComponent<AudioSource>();
		if(SoundReady != null)
		{
			SoundManager.PlaySFX(myAudioSource, SoundReady);
		}
		// The first step waits for the ready clip's length. With no clip, it is scheduled with
		// zero delay.
		Invoke("SoundPlay_Foundation", SoundReady != null ? SoundReady.length : 0f);
	}
	
	void PlayEffectSound()
	{
		SoundManager.PlaySFX(placeEffectSound);
	}
	
	/// <summary>
	/// Returns the caption at current_text_id and then advances the index. It is called ten times,
	/// from SoundPlay_Foundation through AfterLayStair. With ten entries, these calls return
	/// entries 0 to 9 in order, and any extra call repeats entry 9.
	/// </summary>
	string SetTextContent()
	{	
		string textContent = string.Empty;		
		// Any suffix other than "-sc" falls through to the textGroupTC array.
		if(GlobalVariable.GetOSLanguageSuffix() == "-sc")
		{
			textContent = textGroupSC[current_text_id];
			if(current_text_id < (textGroupSC.Length - 1))
			{
				current_text_id++;
			}

		}		
		else
		{
			textContent = textGroupTC[current_text_id];
			if(current_text_id < (textGroupTC.Length - 1))
			{
				current_text_id++;
			}
		}
		
		return textContent;
	}
	
	public void SoundPlay_Foundation()
	{
		
		if(SoundFoundation != null)
		{
			SoundManager.PlaySFX(SoundFoundation);
		}
		// Calling Action is what activates a panel. Every later step starts only from the previous
		// panel's OnEnd.
		BaseFloorPanel.GetComponent<TPSceneD8_BaseFloorControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
	}
	
	/// <summary>
	/// Each After handler follows the same pattern: it announces the next step, activates its
	/// panel, shows the next caption and plays the placement sound.
	/// </summary>
	public void AfterBaseFloor(GameObject obj)
	{
		if(SoundPillar != null)
		{
			SoundManager.PlaySFX(SoundPillar);
		}
		
		StandedPillarPanel.GetComponent<TPSceneD8_StandedPillarControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterStandedPillar(GameObject obj)
	{
		if(SoundWall != null)
		{
			SoundManager.PlaySFX(SoundWall);
		}
		
		BuildWallPanel.GetComponent<TPSceneD8_BuildWallControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterBuildWall(GameObject obj)
	{
		if(SoundRoofStructure != null)
		{
			SoundManager.PlaySFX(SoundRoofStructure);
		}
		
		CoverRoofPanel.GetComponent<TPSceneD8_CoverRoofControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterCoverRoof(GameObject obj)
	{
		if(SoundRoofCover != null)
			SoundManager.PlaySFX(SoundRoofCover);
		
		CoverTopPanel.GetComponent<TPSceneD8_CoverTopControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterCoverTop(GameObject obj)
	{
		if(SoundChimney != null)
			SoundManager.PlaySFX(SoundChimney);
		
		ErectChimneyPanel.GetComponent<TPSceneD8_ErectChimneyControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterErectChimney(GameObject obj)
	{
		if(SoundWindow != null)
			SoundManager.PlaySFX(SoundWindow);
		
		SetWindowPanel.GetComponent<TPSceneD8_SetWindowControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterSetWindow(GameObject obj)
	{
		if(SoundDoor != null)
			SoundManager.PlaySFX(SoundDoor);
		
		SetDoorPanel.GetComponent<TPSceneD8_SetDoorControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterSetDoor(GameObject obj)
	{
		if(SoundStair != null)
			SoundManager.PlaySFX(SoundStair);
		
		LayStairPanel.GetComponent<TPSceneD8_LayStairControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	public void AfterLayStair(GameObject obj)
	{
		if(SoundPaint != null)
			SoundManager.PlaySFX(SoundPaint);
		
		PaintingWallPanel.GetComponent<TPSceneD8_PaintingWallControl>().Action();
		GameUtility.changeTK2dText(text_obj, SetTextContent());
		PlayEffectSound();
	}
	
	/// <summary>
	/// This is the last handler in the chain. It sets no caption and activates no panel.
	/// </summary>
	public void AfterPaintingWall(GameObject obj)
	{
		SoundManager.PlaySFX(SoundSelectProject);	
		worker1_anim.Play("Worker1_1");
		worker2_anim.Play("Worker2_1");
		// After this effect sound starts, ShowEndResult is scheduled for its length plus half a
		// second, for example 2.2 s for a 1.7 s clip.
		PlayEffectSound();
		
		//通關彩蛋
		Invoke("ShowEndResult", placeEffectSound.length + 0.5f);
	}
	
	void ShowEndResult()
	{
		// This shows the award object and asks the encouragement component to begin.
		awardObj.SetActive(true);
		sayEncourageForEndGame.Ready();
	}
	
}
