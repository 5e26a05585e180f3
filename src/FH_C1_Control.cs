/*
 * Shows the role sprite for the current hillType (0 gives snow, other values green) and plays the
 * matching voice line. After 2 seconds it plays the start clip, and only when that clip ends does
 * it enable clicking and show the arrow hint. GoToNextScene then acts just once: it clears
 * canClick, dismisses the arrow through FH_ArrowTip.Miss and starts sayEncourageForEndGame.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class FH_C1_Control : MonoBehaviour
{
    public List<Sprite> spriteGroup1 = new List<Sprite>();
    public GameObject role;
    public GameObject arrowHelp;
    public AudioClip gameStartSound;
    public AudioClip greenBoySound;
    public AudioClip snowBoySound;
    public SayEncourageForEndGame sayEncourageForEndGame;

    private AudioSource myAudioSource;
    private bool canClick;
    // Use this for initialization
    void Start()
    {
        arrowHelp.SetActive(false);
        GlobalVariable.LevelInitSettingData();
        myAudioSource = GetComponent<AudioSource>();
        myAudioSource.spatialBlend = 0f;
        if (GlobalVariable.hillType == 0)
        {
            GameUtility.ChangeSpriteImage(role, spriteGroup1, "snowRole");
            SoundManager.PlaySFX(snowBoySound, false, 0.0f, 0.5f, float.MaxValue, Vector3.zero);
        }
        else
        {
            GameUtility.ChangeSpriteImage(role, spriteGroup1, "greenRole");
            SoundManager.PlaySFX(greenBoySound, false, 0.0f, 0.5f, float.MaxValue, Vector3.zero);
        }

		Debug.Log("==GlobalVariable.hillType:"+GlobalVariable.hillType.ToString());
        Invoke("SoundFirst", 2.0f);
    }

    void SoundFirst()
    {
        SoundManager.PlaySFX(myAudioSource, gameStartSound, false, 0f, float.MaxValue, float.MaxValue);
        Invoke("SetCanClick", gameStartSound.length);
    }

    void SetCanClick()
    {
        canClick = true;
        arrowHelp.SetActive(true);
    }

    void GoToNextScene()
    {
        // Ignores calls made before the start clip has finished, and any call after the first
        // accepted one.
        if (canClick == false)
            return;

        canClick = false;
        arrowHelp.GetComponent<FH_ArrowTip>().Miss();
        sayEncourageForEndGame.Ready();
    }
}
