/*
 * Plays a timed scene. Start sets the background and stretcher sprites by hillType (0 gives snow,
 * other values green), shows boy1 when FH_Boy_Id is 1 and boy2 otherwise, then snaps the roll
 * objects into their down state. After one second the start clip plays. When it ends, RollUp moves
 * rollObject1 back to its saved position and shrinks rollObject2 over the same 8 seconds while a
 * looping roll sound plays. When that move completes, the audio source is stopped and
 * sayEncourageForEndGame.Ready is called.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class FH_B4_Control : MonoBehaviour
{
    public List<Sprite> spriteGroup1 = new List<Sprite>();
    public GameObject bg;
    public GameObject refDownPoint;
    public GameObject rollObject1;
    public GameObject rollObject2;

    public GameObject boy1;
    public GameObject boy2;

    public GameObject hurter_green;
    public GameObject hurter_snow;
    public GameObject stretcher;

    public AudioClip gameStartSound;
    public AudioClip rollDownEffectSound;

    public SayEncourageForEndGame sayEncourageForEndGame;

    private AudioSource myAudioSource;

    private Vector3 rollObject1OrginPosition;

    // Use this for initialization
    void Start()
    {
        GlobalVariable.LevelInitSettingData();
        myAudioSource = GetComponent<AudioSource>();
        myAudioSource.spatialBlend = 0f;

        if (GlobalVariable.hillType == 0)
        {
            GameUtility.ChangeSpriteImage(bg, spriteGroup1, "SnowBg");
            GameUtility.ChangeSpriteImage(stretcher, spriteGroup1, "snowStretcher");
            hurter_snow.SetActive(true);
            hurter_green.SetActive(false);
        }
        else
        {
            GameUtility.ChangeSpriteImage(bg, spriteGroup1, "GreenBg");
            GameUtility.ChangeSpriteImage(stretcher, spriteGroup1, "greenStretcher");
            hurter_snow.SetActive(false);
            hurter_green.SetActive(true);
        }

		Debug.Log("==GlobalVariable.hillType:"+GlobalVariable.hillType.ToString());

        if (GlobalVariable.FH_Boy_Id == 1)
        {
            boy1.SetActive(true);
            boy2.SetActive(false);
        }
        else
        {
            boy1.SetActive(false);
            boy2.SetActive(true);
        }

        Invoke("SoundFirst", 1.0f);

        // The starting position is saved before RollDown moves the object, so RollUp can return it
        // there.
        rollObject1OrginPosition = rollObject1.transform.position;
        RollDown();
    }

    void SoundFirst()
    {
        SoundManager.PlaySFX(myAudioSource, gameStartSound, false, 0f, float.MaxValue, float.MaxValue);
        Invoke("RollUp", gameStartSound.length);
    }

    void GoToNextScene()
    {
        myAudioSource.Stop();
        sayEncourageForEndGame.Ready();
    }

    void RollDown()
    {
        TweenParms parms = new TweenParms();
        // Only y changes: the object drops to refDownPoint's height and keeps its x and z.
        Vector3 targetPoint = new Vector3(rollObject1.transform.position.x, refDownPoint.transform.position.y, rollObject1.transform.position.z);
        parms.Prop("position", targetPoint);
        parms.AutoKill(true);
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Restart);
        // A duration of 0 places the object at the target with no visible travel.
        HOTween.To(rollObject1.transform, 0, parms);

        RollDown2();
    }

    void RollDown2()
    {
        TweenParms parms = new TweenParms();
        Vector3 targetPoint = new Vector3(0f, 8.75f, 0f);
        // The true flag makes the value relative, so y scale grows by 8.75, for example from 1 to
        // 9.75. RollUp2 subtracts the same amount to restore it.
        parms.Prop("localScale", targetPoint, true);
        parms.AutoKill(true);
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Restart);
        HOTween.To(rollObject2.transform, 0,parms);
    }

    void RollUp()
    {
        TweenParms parms = new TweenParms();
        parms.Prop("position", rollObject1OrginPosition);
        parms.AutoKill(true);
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Restart);
        parms.OnComplete(GoToNextScene);
        // Lasts 8 seconds, matching RollUp2, so both objects finish together. Only this tween
        // carries OnComplete.
        HOTween.To(rollObject1.transform, 8, parms);

        // The roll sound loops on myAudioSource until GoToNextScene stops that source.
        SoundManager.PlaySFX(myAudioSource, rollDownEffectSound, true,0f , float.MaxValue, float.MaxValue);

        RollUp2();
    }

    void RollUp2()
    {
        TweenParms parms = new TweenParms();
        Vector3 targetPoint = new Vector3(0f, -8.75f, 0f);
        parms.Prop("localScale", targetPoint, true);
        parms.AutoKill(true);
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Restart);
        HOTween.To(rollObject2.transform, 8, parms);
    }
}
