/*
 * Closes a round. It shows the person for the current hillType with a pop-in scale and star
 * particles while a line object swings back and forth, calls sayEncourageForEndGame after one
 * second, and then advances GlobalVariable.hillType for the next run.
 */
using UnityEngine;
using Holoville.HOTween;

public class FH_C3_Control : MonoBehaviour
{
    public GameObject lineObject;
    public GameObject snowPerson;
    public GameObject greenPerson;
    public GameObject particlePrefab;
    public SayEncourageForEndGame sayEncourageForEndGame;

    public AudioClip starSound;
	public AudioClip handSound;

    private AudioSource myAudioSource;

    void Start()
    {
        myAudioSource = GetComponent<AudioSource>();
        myAudioSource.spatialBlend = 0f;

        GlobalVariable.LevelInitSettingData();
        Invoke("EndGame", 1f);

        // ShowMedicalResult runs before hillType is advanced, so it uses the current value.
        ShowMedicalResult();
		SoundManager.PlaySFX (myAudioSource, handSound, false, 0f, 0.7f, float.MaxValue,null,SoundDuckingSetting.DoNotDuck);

        // hillType cycles 0, 1, 2 and back to 0. Only 0 selects the snow version, here and in
        // FH_B3, FH_B4 and FH_C1.
        GlobalVariable.hillType++; //切换下一次的场景颜色

        if (GlobalVariable.hillType >= 3)
        {
            GlobalVariable.hillType = 0;
        }
    }
	
	void EndGame()
	{
		// The next-scene delay is the star clip's length minus 1.5 s; for example, a 4 s clip
		// gives 2.5 s.
		sayEncourageForEndGame.delayTimeGoNextScene = starSound.length - 1.5f;
		sayEncourageForEndGame.Ready();
	}
	
    void ShowMedicalResult()
    {
        Line_Roration();

        if (GlobalVariable.hillType == 0)
        {
            snowPerson.SetActive(true);
            greenPerson.SetActive(false);
            PersonShow(snowPerson);
        }
        else
        {
            snowPerson.SetActive(false);
            greenPerson.SetActive(true);
            PersonShow(greenPerson);
        }
    }

    void Line_Roration()
    {
        TweenParms parms = new TweenParms();
        Vector3 targetVector = new Vector3(0f, 0f, -30f);
        parms.Prop("localRotation", targetVector);
        parms.AutoKill(true);
        parms.Ease(EaseType.Linear);
        // A loop count of -1 repeats forever. YoyoInverse swings the line to -30 degrees on z and
        // back.
        parms.Loops(-1, LoopType.YoyoInverse);

        HOTween.To(lineObject.transform, 0.5f, parms);
    }

    void PersonShow(GameObject obj)
    {
        obj.transform.localScale = new Vector3(0f, 0f, 0f);
        TweenParms parms = new TweenParms();
        Vector3 targetVector = new Vector3(1f, 1f, 1f);
        parms.Prop("localScale", targetVector);
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutBack);
        parms.Loops(1, LoopType.Restart);

        // The particle burst and star sound fire when the tween starts, which is after the 0.2 s
        // delay.
        parms.OnStart(CreateParticle);
        parms.Delay(0.2f);
        HOTween.To(obj.transform, 0.5f, parms);
    }

    void CreateParticle()
    {
		SoundManager.PlaySFX(starSound, false, 0.0f, float.MaxValue, float.MaxValue,Vector3.zero,null,SoundDuckingSetting.DoNotDuck);
        Instantiate(particlePrefab, lineObject.transform.position, transform.rotation);
    }
}
