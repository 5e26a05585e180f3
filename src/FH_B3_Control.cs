/*
 * Runs a click-through sequence of numbered steps in one scene. Start sets the background, body
 * and face sprites by GlobalVariable.hillType (0 gives snow, any other value green), then plays
 * two intro clips before the first click is accepted. Each accepted ShowScreenAnimation call
 * advances currentStepId, destroys the current arrow tip and swaps one pair of needChangeObjects,
 * placing a new arrow at the next arrowShowPoints entry. oneStepFinish gates clicks: it is cleared
 * on each click and set again when a new arrow appears. Step 8 shows no arrow, changes the face
 * after 0.5 s and hands off to sayEncourageForEndGame.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class FH_B3_Control : MonoBehaviour
{
	public List<Sprite> spriteGroup1 = new List<Sprite>();
	
	public AudioClip gameStartSound1;
	public AudioClip gameStartSound2;
	public AudioClip clickEffectSound;
	public AudioClip arrowSound;
	public AudioClip successSound;
	
    /// <summary>
    /// Needs at least 15 entries, since step 8 reads index 14. Index 0 is the object tweened in
    /// step one.
    /// </summary>
    public GameObject[] needChangeObjects;
    /// <summary>
    /// Steps read indices 1 through 7, so this needs at least 8 entries.
    /// </summary>
    public GameObject[] arrowShowPoints;
	public GameObject arrowHelpTip;
	
	public GameObject hanObject;
	public GameObject bgObject;
	public GameObject bodyObject;
	public GameObject faceObject_green;
	public GameObject faceObject_snow;
	
	public SayEncourageForEndGame sayEncourageForEndGame;
	
	private AudioSource myAudioSource;
	/// <summary>
	/// Counts accepted clicks. Each value from 1 to 8 selects one step.
	/// </summary>
	private int currentStepId;	
	private bool oneStepFinish;
	public int stepCount = 6;
	private Vector3 originHeadSetPosition;
	private GameObject lastArrowHelpTip;
	
    //*******************************
    // Use this for initialization
    //*******************************
    void Start ()
    {
	    GlobalVariable.LevelInitSettingData ();
			
	    if(GlobalVariable.hillType == 0)
	    {
		    GameUtility.ChangeSpriteImage(bgObject, spriteGroup1, "snowbg");
		    GameUtility.ChangeSpriteImage(bodyObject, spriteGroup1, "snowHurt1");		
		    faceObject_green.SetActive(false);
		    faceObject_snow.SetActive(true);
	    }
	    else
	    {
		    GameUtility.ChangeSpriteImage(bgObject, spriteGroup1, "greenbg");
		    GameUtility.ChangeSpriteImage(bodyObject, spriteGroup1, "greenHurt1");	
		    faceObject_green.SetActive(true);
		    faceObject_snow.SetActive(false);
	    }
			
		Debug.Log("==GlobalVariable.hillType:"+GlobalVariable.hillType.ToString());

	    myAudioSource = GetComponent<AudioSource>();
	    myAudioSource.spatialBlend = 0f;			
		
	    Invoke("SoundFirst", 1.0f);
			
	    // stepCount is overwritten with the array length. With 15 or more objects, the upper-bound
	    // check in ShowScreenAnimation never ends the sequence by itself.
	    stepCount = needChangeObjects.Length;
	    // The original position is saved, then the object is shifted 2 units left so StepOne can
	    // tween it back into place. The first arrow also appears at this saved position.
	    originHeadSetPosition = needChangeObjects[0].transform.position;
	    needChangeObjects[0].transform.position = new Vector3(needChangeObjects[0].transform.position.x-2f, needChangeObjects[0].transform.position.y, needChangeObjects[0].transform.position.z); //不知道为啥 要改变一个物体的位置，不然后面在动画会出问题
    }
	
    void SoundFirst()
    {
	    SoundManager.PlaySFX(myAudioSource, gameStartSound1, false, 0f, float.MaxValue, float.MaxValue);
	
	    // Clicks open only after the first clip's full length has played.
	    Invoke("SetCanClick", gameStartSound1.length);
    }
	
    void SetCanClick()
    {
	    oneStepFinish = true;		
	    SoundManager.PlaySFX(myAudioSource, gameStartSound2, false, 0f, float.MaxValue, float.MaxValue);
	    CreateArrowHelpTip(originHeadSetPosition);
    }

    public void ShowScreenAnimation()
    {
        // After step 8 no arrow is created, so oneStepFinish stays false and this check rejects
        // every later click.
        if (oneStepFinish == false || currentStepId> stepCount)
        {
            return;
        }
        oneStepFinish = false;
        currentStepId++;
        Destroy(lastArrowHelpTip);
		SoundManager.PlaySFX(clickEffectSound);
		
		float delayTime = 0.3f;
		// Step 1 reopens clicks only when its tween completes. Steps 2 to 7 reopen them at once,
		// through the arrow created in SwitchStepByStepObject.
		if (currentStepId == 1)
		{
			StepOne();
		}
		else if (currentStepId == 2)
		{
			SwitchStepByStepObject(needChangeObjects [1], needChangeObjects [2], delayTime, arrowShowPoints[2].transform.position);
		}
		else if (currentStepId == 3)
        {
            SwitchStepByStepObject(needChangeObjects [3], needChangeObjects [4], delayTime, arrowShowPoints[3].transform.position);
        }
        else if (currentStepId == 4)
        {
            SwitchStepByStepObject(needChangeObjects [5], needChangeObjects [6], delayTime, arrowShowPoints[4].transform.position);
			needChangeObjects [5].SetActive (false); //增加了一个关闭  上一步应该关闭的操作
			// Step 4 also turns on object 7. Step 5 then swaps object 7 for object 8 while hiding
			// object 6.
			needChangeObjects[7].SetActive(true);
        }
		else if (currentStepId == 5)
		{
			SwitchStepByStepObject(needChangeObjects [7], needChangeObjects [8], delayTime, arrowShowPoints[5].transform.position);
			needChangeObjects [6].SetActive (false);
		}
        else if (currentStepId == 6)
        {
            SwitchStepByStepObject(needChangeObjects[9], needChangeObjects[10], delayTime, arrowShowPoints[6].transform.position);
		}
		else if (currentStepId == 7)
		{
			SwitchStepByStepObject(needChangeObjects [11], needChangeObjects [12], delayTime, arrowShowPoints[7].transform.position);
		}
		else if (currentStepId == 8)
		{
            // Vector3.zero means no next arrow. Any arrow point lying exactly at the origin would
            // be skipped the same way.
            SwitchStepByStepObject(needChangeObjects [13], needChangeObjects [14], delayTime, Vector3.zero);
			Invoke ("FaceChangeComfable", 0.5f);
			SoundManager.PlaySFX (successSound);
        }
    }
	
    /// <summary>
    /// Runs 0.5 s after step 8. It switches the visible face to its second sprite for the current
    /// hill type, hides hanObject and starts the closing encouragement.
    /// </summary>
    void FaceChangeComfable()
    {
	    if(GlobalVariable.hillType == 0)
	    {
		    GameUtility.ChangeSpriteImage(faceObject_snow, spriteGroup1, "snowHurt2");
	    }
	    else
	    {
		    GameUtility.ChangeSpriteImage(faceObject_green, spriteGroup1, "greenHurt2");
	    }
	    hanObject.SetActive (false);
	    sayEncourageForEndGame.Ready ();
    }
	
    void SwitchStepByStepObject(GameObject prevObject, GameObject nextObject, float delayTime, Vector3 arrowNextPosition)
    {		
        prevObject.SetActive(false);
		nextObject.SetActive(true);
		
		if(arrowNextPosition != Vector3.zero)
			CreateArrowHelpTip(arrowNextPosition); //每次点击后， 就会添加一个下一步点击的箭头动画
    }
	
	void CreateArrowHelpTip(Vector3 placePoistion)
	{
		// The arrow is kept in lastArrowHelpTip so the next accepted click can destroy it.
		lastArrowHelpTip = Instantiate(arrowHelpTip, placePoistion, transform.rotation) as GameObject;
		SoundManager.PlaySFX(arrowSound, false, 0.8f, float.MaxValue, float.MaxValue); //音效- 动画音效			
		oneStepFinish = true;	
	}
	
	void StepOne()
    {
		TweenParms parms = new TweenParms ();
		// Moves the object from its shifted start back to originHeadSetPosition over 0.3 s, in a
		// straight line.
		parms.Prop ("position", originHeadSetPosition);
		parms.AutoKill (true); 
		parms.Ease (EaseType.Linear);
		parms.Loops (1,LoopType.Restart);
		parms.OnComplete (StepOneEnd);
		
		HOTween.To (needChangeObjects[0].transform, 0.3f, parms);
    }
	
	void StepOneEnd()
	{
		oneStepFinish = true;	
	    CreateArrowHelpTip (arrowShowPoints [1].transform.position);
	}
}
