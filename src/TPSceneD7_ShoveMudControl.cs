/*
 * Runs a drag-to-shovel loop in which the shover scoops soil from the hill on its first target and
 * dumps it on its second. After a 0.8 s pause, ShoverRecover adds the soil to the hole. While
 * AddSoil returns true, the shover is emptied and sent back for another load. Once AddSoil returns
 * false, the shover is destroyed and OnEnd is raised. Awake wires the collision events, and Action
 * reveals the scene.
 */
using UnityEngine;
using Holoville.HOTween;

public class TPSceneD7_ShoveMudControl : MonoBehaviour
{
	public delegate void EventHandler (GameObject e);
	public event EventHandler OnEnd;
	public GameObject Hill;
	public GameObject Hole;
	public GameObject Shover;
	public GameObject BG;
	public AudioClip SoundShoverDisplay;
	public AudioClip SoundSoilDumping;
	AudioSource ac;
	/// <summary>
	/// 0 means empty, 1 means carrying soil and 2 means dumping. This value forces each load to go
	/// first target, then second.
	/// </summary>
	int shoverStatus;

	public void Awake()
	{
		Hill.SetActive(true);
		Hole.SetActive(false);
		Shover.SetActive(false);
		BG.SetActive(false);
		Shover.GetComponent<Common_DragingEnable>().OnCollideTarget01+=OnMeetFirstTarget;
		Shover.GetComponent<Common_DragingEnable>().OnCollideTarget02+=OnMeetSecondTarget;
	}
	
	public void Action()
	{
		this.gameObject.SetActive(true);
		Hole.SetActive(true);
		Shover.SetActive(true);
		BG.SetActive(true);

		if(SoundShoverDisplay != null)
		{
			SoundManager.PlaySFX(SoundShoverDisplay);
		}
	}
	
	public void OnMeetFirstTarget (GameObject ea, GameObject eb)
	{
		if(shoverStatus == 0 && Hill.GetComponent<TPSceneD7_Hill>().ReduceSoil())
		{
			GameUtility.changeTK2dSpriteImage(ea, "chan_Full");
			shoverStatus = 1;
		}

	}
	
	public void OnMeetSecondTarget (GameObject ea, GameObject eb)
	{
		
		if(shoverStatus == 1)
		{
			if(SoundSoilDumping != null)
			{
				ac = SoundManager.PlaySFX(SoundSoilDumping);
			}

			ea.GetComponent<tk2dSpriteAnimator>().Play();
			shoverStatus = 2;
			// Status 2 blocks both collision handlers until ShoverRecover resets it to 0.
			Invoke("ShoverRecover", 0.8f);
		}
		
	}
	
	public void ShoverRecover()
	{
		if(ac != null)
		{
			ac.Stop();
		}

		// A false result from AddSoil ends the task instead of resetting the shover.
		if (!Hole.GetComponent<TPSceneD7_Hole>().AddSoil())
		{
			Shover.SetActive(false);
			Destroy(Shover);
			if(OnEnd != null)
			{
				OnEnd(this.gameObject);
			}
		}
		else
		{

			GameUtility.changeTK2dSpriteImage(Shover, "chan_Empty");
			shoverStatus = 0;
			Shover.GetComponent<Common_DragingEnable>().CancelDragging();
		}
		
	}
	
}
