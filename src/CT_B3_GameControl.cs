/*
 * Sets up the scene's ambient motion and sound on Start and hands part building to the
 * BodyPartsInit on the same object, showing the award when that component reports the end. The
 * boat and birds loop across the screen without end, and the ship sound repeats every 20 seconds.
 * Bridge parts call PlayRollerSound, PlayDrawLinerSound and StopSound, and all three share this
 * object's AudioSource.
 */
using UnityEngine;
using Holoville.HOTween;

public class CT_B3_GameControl : MonoBehaviour {
		public GameObject boat;
		public GameObject leftBorder;
		public GameObject rightBorder;
		public GameObject handObject;
		public GameObject awardObject;
		public GameObject[] birds;
		public AudioClip gameStartSound;
		public AudioClip rollerSound;
		public AudioClip drawLinerSound;
		public AudioClip shipSound;	
		private AudioSource myAudioSource;
	
	
	void Start () {
			GlobalVariable.LevelInitSettingData();//initialization 		
            GameManager.Instance().SaveHasGoneToNewGameFlag("CT1");	
			myAudioSource = gameObject.GetComponent<AudioSource>();
			myAudioSource.spatialBlend = 0;	
			Invoke("SoundFirst",1);
			BoatMove();
			Game_Begin();
			InvokeRepeating("PlayShipSound",20f,20f);
			GetComponent<BodyPartsInit>().OnEnd += OnEnd;
			for(int i = 0;i < birds.Length ; i++){
					// The delays are i + 8 seconds, so with three birds they set off at 8, 9 and
					// 10 seconds.
					BirdMove(birds[i],i + 8f);
			}
	}
	
	private void SoundFirst(){
		SoundManager.PlaySFX(myAudioSource, gameStartSound);
	}
	
	private void Game_Begin(){
			GetComponent<BodyPartsInit>().InitScene();
			HandMoveIn();
	
	}
	
	private void OnEnd(GameObject e){
			FindObjectOfType<SayEncourageForEndGame>().Ready();
			awardObject.SetActive(true);
	}
	
	private void BoatMove(){
			// Restart loops jump the boat back to its starting x after each 100 second pass to 0.8
			// units beyond rightBorder.
			TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (rightBorder.transform.position.x + 0.8f,boat.transform.position.y,boat.transform.position.z)).AutoKill (true).Ease (EaseType.Linear).Loops (-1, LoopType.Restart).Delay (0);
			HOTween.To (boat.transform, 100, parms);
	}
	
	private void BirdMove(GameObject bird,float delayTime){
			TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (leftBorder.transform.position.x - 0.8f,bird.transform.position.y,bird.transform.position.z)).AutoKill (true).Ease (EaseType.Linear).Loops (-1, LoopType.Restart).Delay (delayTime);
			HOTween.To (bird.transform, 92f, parms);
	}
	
		private void HandMoveIn()
	{
			// From with a relative value: the hand starts 5 units below its placed position and
			// rises into it over 0.8 seconds after a 1 second delay.
			TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (0,-5,0),true).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).Delay (1);
			HOTween.From (handObject.transform, 0.8f, parms);
	}
	
	public void PlayRollerSound(){
		SoundManager.PlaySFX(myAudioSource, rollerSound,true,0,0.5f);
	}
	
	public void PlayDrawLinerSound(){
		SoundManager.PlaySFX(myAudioSource, drawLinerSound,true,0,0.5f);
	}
	
	public void StopSound(){
		myAudioSource.Stop();
	}
	
	private void PlayShipSound(){
		SoundManager.PlaySFX(shipSound,false,0,0.2f);
	}
	
}
