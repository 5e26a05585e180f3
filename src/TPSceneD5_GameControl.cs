/*
 * Runs a dig-and-fill scene with two buttons. The left button moves soil from a pit into the
 * vehicle, and the right button dumps it onto a hill. Each press disables its button's collider,
 * and a button is re-enabled only after a spoken prompt ends, via Invoke timed by the clip length,
 * so intro, dig and dump follow in turn. The vehicle's OnEnd event leads to WhenDigOver, which
 * hides a pit piece and marks the vehicle full. When the pit reports nothing left to dig after a
 * dump, the end-of-game encouragement starts.
 */
using UnityEngine;

public class TPSceneD5_GameControl : MonoBehaviour {
	
	
	public GameObject Car;
	public GameObject Car1;
	public GameObject Pit;
	public GameObject Hill;
    public GameObject LeftButton;
    public GameObject RightButton;
    
	
	/// <summary>
	/// True from a successful dig start until WhenDigOver runs; FillSoil refuses to dump while it
	/// is set.
	/// </summary>
	public bool OnDigging;
	
    public AudioClip SoundStartBuildHouse;
    public AudioClip SoundStartClickGreen;
    public AudioClip SoundPullStick;
    public AudioClip SoundClickGreenButtonAgain;
    public AudioClip SoundPullStickAgain;
    public AudioClip SoundContinue;
    
    public SayEncourageForEndGame sayEncourageForEndGame;

    private AudioSource ac;
    private AudioSource myAudioSource;
    /// <summary>
    /// Chooses between the first pull-stick prompt and the repeat prompt after a dig.
    /// </summary>
    private bool digOver = false;
    /// <summary>
    /// Chooses the continue prompt on the first dump that leaves digging possible, and the repeat
    /// click prompt after that.
    /// </summary>
    private bool isFirstClickButtonAgain = false;

    /// <summary>
    /// Toggling the BoxCollider is what lets the button receive presses, so each button object
    /// needs one.
    /// </summary>
    void SetButtonCanClick (GameObject btn, bool canClick) {
        btn.GetComponent<BoxCollider>().enabled = canClick;
    }

    // Use this for initialization
	public void Start () {
		
        GlobalVariable.LevelInitSettingData();
        GameManager.Instance().SaveHasGoneToD5Flag();

        myAudioSource = GetComponent< AudioSource >();
		
		// The vehicle, pit and hill are reset before the event is subscribed and before any prompt
		// plays.
		Car.GetComponent<TPSceneD5_Car>().Ready();
		
		Pit.GetComponent<TPSceneD5_Pit>().Ready();
		
		Hill.GetComponent<TPSceneD5_Hill>().Ready();
		
		
		Car.GetComponent<TPSceneD5_Car>().OnEnd += WhenDigOver;
        SoundPlay1();   
        // Both buttons start blocked. SoundPlay1 and then SoundPlay3 chain by clip length until
        // the left button is unblocked.
        SetButtonCanClick(LeftButton, false);
        SetButtonCanClick(RightButton, false);
			
	}

    public void SoundPlay1()
    {
        if(SoundStartBuildHouse != null) {
            ac = SoundManager.PlaySFX(myAudioSource, SoundStartBuildHouse, false, 0f, float.MaxValue, float.MaxValue);
        }
        
        // Chains to the next prompt once this clip's length in seconds has passed.
        Invoke("SoundPlay3", SoundStartBuildHouse.length);
    }
    
    public void SoundPlay3()
    {
        if(SoundStartClickGreen != null) {
            ac = SoundManager.PlaySFX(myAudioSource, SoundStartClickGreen, false, 0f, float.MaxValue, float.MaxValue); 
        }
        
        Invoke("CanClickLeftButton", SoundStartClickGreen.length);
    }
    
    public void CanClickLeftButton()
    {
        SetButtonCanClick(LeftButton,true);
    }
    
    public void CanClickRightButton()
    {
        SetButtonCanClick(RightButton,false);
    }
	
	
	public void WhenDigOver(GameObject go)
	{
		Pit.GetComponent<TPSceneD5_Pit>().Dig();
        Car.GetComponent<TPSceneD5_Car>().IsEmpty = false;
		OnDigging = false;
	}
	public void DigSoil()
	{
        // The button is blocked before any check, so it stays blocked when the vehicle is full or
        // the pit has nothing left.
        SetButtonCanClick(LeftButton, false);
		if (!Car.GetComponent<TPSceneD5_Car>().IsEmpty) // full
		{
			return;
		}
		// Digging starts only while the pit still has pieces left.
		if (Pit.GetComponent<TPSceneD5_Pit>().TryDig())
		{
			OnDigging = true;
			Car.GetComponent<TPSceneD5_Car>().DigStart();
            // The first dig schedules the first pull prompt 2 s later, and later digs schedule the
            // repeat prompt. The end of either prompt unblocks the right button.
            if (!digOver)
            {
                digOver = true;
                Invoke("SoundPlay_PullStick", 2f);
            }
            else
            {
                Invoke("SoundPlay_PullStickAgain", 2f);    
            }

		}
		
	}
    public void SoundPlay_PullStick()
    {
        if(SoundPullStick != null) {
            SoundManager.PlaySFX(myAudioSource, SoundPullStick, false, 0f, float.MaxValue, float.MaxValue);
            
        }
        
        Invoke("SoundPlay_PullStick_End", SoundPullStick.length);
    }
    void SoundPlay_PullStick_End()
    {
        SetButtonCanClick(RightButton, true);
        
    }

    public void SoundPlay_PullStickAgain()
    {
        if(SoundPullStickAgain != null) {
            SoundManager.PlaySFX(myAudioSource, SoundPullStickAgain, false, 0f, float.MaxValue, float.MaxValue);
            
        }
        
        Invoke("SoundPlay_PullStickAgain_End", SoundPullStickAgain.length);
    }
    void SoundPlay_PullStickAgain_End()
    {
        SetButtonCanClick(RightButton, true);
    }

    public void OnLeftButtonDown()
    {
        // Lowers the button by 0.1 on y as press feedback; OnLeftButtonUp raises it by the same
        // amount.
        LeftButton.transform.position = new Vector3(LeftButton.transform.position.x, LeftButton.transform.position.y - 0.1f, LeftButton.transform.position.z);
        
        DigSoil();
    }
    public void OnLeftButtonUp()
    {
        LeftButton.transform.position = new Vector3(LeftButton.transform.position.x, LeftButton.transform.position.y + 0.1f, LeftButton.transform.position.z);
    }
    public void OnRightButtonDown()
    {
        // Same press feedback for the right button, using 0.15.
        RightButton.transform.position = new Vector3(RightButton.transform.position.x, RightButton.transform.position.y - 0.15f, RightButton.transform.position.z);
        
        FillSoil();
    }
    public void OnRightButtonUp()
    {
        RightButton.transform.position = new Vector3(RightButton.transform.position.x, RightButton.transform.position.y + 0.15f, RightButton.transform.position.z);
    }
 
	
	public void FillSoil()
	{
        // Blocked before the checks, so a refused dump leaves the right button disabled.
        SetButtonCanClick(RightButton, false);
        
		if (OnDigging)
		{
			//正在挖土的时候，不能填土
			return;
		}
		
        
        
        // An empty vehicle has nothing to dump.
        if (Car.GetComponent<TPSceneD5_Car>().IsEmpty)
		{
			return;
		}
		

		// The dump is shown, the hill gains soil and the vehicle is marked empty before the pit is
		// checked for more.
		Car.GetComponent<TPSceneD5_Car>().TurnOver();
		Hill.GetComponent<TPSceneD5_Hill>().Fill() ;
		Car.GetComponent<TPSceneD5_Car>().IsEmpty = true;
		
		
		
		// If more can be dug, a prompt plays whose end re-enables the left button; otherwise the
		// scene ends.
		if (Pit.GetComponent<TPSceneD5_Pit>().TryDig())
		{
            if(!isFirstClickButtonAgain){
                isFirstClickButtonAgain = true;

                if(SoundContinue != null) {
                    SoundManager.PlaySFX(myAudioSource, SoundContinue, false, 0f, float.MaxValue, float.MaxValue);  
                }
                
                Invoke("SoundPlay_ClickGreenButtonAgain", SoundContinue.length);
            }
            else {
                if(SoundClickGreenButtonAgain != null) {
                    SoundManager.PlaySFX(myAudioSource, SoundClickGreenButtonAgain, false, 0f, float.MaxValue, float.MaxValue);  
                }
                Invoke("SoundClickGreenButtonAgain_End", SoundClickGreenButtonAgain.length);
            }
		}
        else
        {
            EndGame();
        }
	
	}
		
    void EndGame()
    {
        sayEncourageForEndGame.Ready();
    }
    public void SoundPlay_ClickGreenButtonAgain()
    {
        if(SoundClickGreenButtonAgain != null) {
            SoundManager.PlaySFX(myAudioSource, SoundClickGreenButtonAgain, false, 0f, float.MaxValue, float.MaxValue);  
        }
        Invoke("SoundClickGreenButtonAgain_End", SoundClickGreenButtonAgain.length);
    }
    
    void SoundClickGreenButtonAgain_End()
    {
        SetButtonCanClick(LeftButton, true);
    }
}
