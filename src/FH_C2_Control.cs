/*
 * Picks at random whether the hand or the foot injury is shown and plays a camera sound. After one
 * second it plays the matching spoken clip, followed by the start clip. CheckEndGame counts
 * completed parts and starts sayEncourageForEndGame when the count reaches the number needed for
 * the chosen case.
 */
using UnityEngine;
public class FH_C2_Control : MonoBehaviour
{    
    public AudioClip handBreakSay; //手骨折          
    public AudioClip footerBreakSay; //脚骨折   
    public AudioClip gameStartSound; //游戏开始
    public SayEncourageForEndGame sayEncourageForEndGame;
    public GameObject hurt_hand;     
    public GameObject hurt_footer;    
    public AudioClip soundCamera; //点击相机声

    private AudioSource myAudioSource;
    private AudioClip speakSound;  
    private int current_hurtPartId;
    private int hurtPartCount = 1;
    private int person_idx = 1;  
    // Use this for initialization  
    void Start()  
    {  
        GlobalVariable.LevelInitSettingData();

        myAudioSource = GetComponent<AudioSource>();
        myAudioSource.spatialBlend = 0f;

        // Random.Range with ints excludes the upper bound, so values run from 1 to 99. Values 1–50
        // (50 of them) pick the hand, and 51–99 (49 of them) pick the foot.
        person_idx = Random.Range(1, 100);
  
        if (person_idx < 51)  
        {  
            hurt_hand.SetActive (true);  
            hurt_footer.SetActive (false);  
            // The hand case needs two CheckEndGame calls, the foot case one.
            hurtPartCount = 2;  
            speakSound = handBreakSay;  
        }  
        else  
        {  
            hurt_hand.SetActive (false);  
            hurt_footer.SetActive (true);  
            hurtPartCount = 1;  
            speakSound = footerBreakSay;  
        }
		SoundManager.PlaySFX (soundCamera,false,0.5f);
        Invoke("SoundFirst", 1.0f);
    }  
  
    public void CheckEndGame()  
    {  
        current_hurtPartId++;  
        // The equality test means Ready fires only on the call that reaches the target. Later
        // calls pass the target and do nothing.
        if(current_hurtPartId == hurtPartCount)  
        {  
            sayEncourageForEndGame.Ready ();  
        }  
    }  
  
    void SoundFirst()
    {
        SoundManager.PlaySFX(myAudioSource, speakSound, false, 0f, float.MaxValue, float.MaxValue);

        Invoke("SoundSecond", speakSound.length);
    }

    void SoundSecond()
    {
        SoundManager.PlaySFX(myAudioSource, gameStartSound, false, 0f, float.MaxValue, float.MaxValue);
    }
}
