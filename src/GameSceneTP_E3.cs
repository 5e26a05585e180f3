/*
 * Runs a weather scene. Two clouds loop along paths, and after 8 s an alert shows and GameManager
 * picks one of three weathers (big clouds, rain or lightning), which starts 2 s later.
 * WeatherControl1-3 act only when their weather is current and canClick is set; they then clear
 * the weather and play praise. Clearing leads through tween callbacks to PlayEndSoundAction, which
 * plays the end and takeoff sounds before FinishGame advances the level and loads the next scene.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Path;

public class GameSceneTP_E3: MonoBehaviour
{
	public GameObject[] normalClouds;
	public GameObject[] flashs;
	public GameObject alertObj;
	public GameObject bg;
	public GameObject blackBg;
	public GameObject[] particlePrefabs;
	public GameObject guiderSound;

	//外部对象调用
	private AdsBannerControl_Android adsContrl;
	public GameObject nextLoadScencePrefab;
	public Transform middleCenter;

	private GuiderSoundControl guiderSoundControl;

	/// <summary>
	/// 0 is big clouds, 1 is rain and 2 is lightning, matching the order of the weather names in
	/// Alerting.
	/// </summary>
	private int weatherId;
	/// <summary>
	/// Gates the WeatherControl methods so that a correct answer is handled only once. It is set by
	/// ShowBadWeather or when the big cloud tween pauses.
	/// </summary>
	private bool canClick;

	// Use this for initialization
	void Start ()
	{
		adsContrl = FindObjectOfType<AdsBannerControl_Android>();
			
		if (adsContrl) {
			Debug.Log("GameSceneTP AdsBannerControl has create");
		} else {
			Debug.Log("GameSceneTP AdsBannerControl has null");
		}
		
		guiderSoundControl = guiderSound.GetComponent<GuiderSoundControl>();
		GlobalVariable.LevelInitSettingData();

		//云朵移动
		NormalCloudMove(0,4f);
		NormalCloudMove(1,4f);

		Invoke("Alerting",8f);
	}

	void Alerting()
	{
		alertObj.SetActive(true);
		// These names are method names for Invoke, so weatherId must stay within 0..2 and the
		// order must match it.
		string[] weathers = {"BigCloudWeather","RainWeather","FlashWeather"};

		weatherId = GameManager.Instance().GetWeatherId();
		if(weatherId == 1){
			PlaySound("warning1");
			// Rain particles spawn every 4 s until StopRain cancels the repeat after the rain is
			// cleared.
			InvokeRepeating("CreateRainParticle",0.5f,4);
		}
		else
			PlaySound("warning1");

		Invoke(weathers[weatherId],2f);

		GameManager.Instance().SaveWeatherId();
	}

	void NormalCloudMove(int cloudId,float moveTime)
	{
		// Loops(-1) replays the cloud's HOPath without end, restarting from the start of the path
		// each time, after a 1 s initial delay.
		var tp=new TweenParms()
		  .AutoKill(true)
		.Prop("position",normalClouds[cloudId].GetComponent<HOPath>().MakePlugVector3Path())
		  .Ease(EaseType.Linear)
		  .Loops(-1, LoopType.Restart)
		  .Delay(1);
			
		HOTween.To(normalClouds[cloudId].transform, moveTime,tp);
	}

	void BigCloudWeather()
	{
		BigCloudMove(2,10);
		BigCloudMove(3,10);
	}

	void RainWeather()
	{
		blackBg.SetActive(true);
		GameUtility.changeTK2dSpriteImage(blackBg,"bg1");
		normalClouds[0].SetActive(false);
		normalClouds[1].SetActive(false);
		// These calls play tweens by id, so the fades happen only if tweens with these ids exist.
		Holoville.HOTween.HOTween.Play("whiteBgFacdOut");
		Holoville.HOTween.HOTween.Play("BlackBgFacdIn");
	}

	void FlashWeather()
	{
		blackBg.SetActive(true);
		normalClouds[0].SetActive(false);
		normalClouds[1].SetActive(false);
		normalClouds[4].SetActive(true);
		normalClouds[5].SetActive(true);
		Holoville.HOTween.HOTween.Play("whiteBgFacdOut");
		Holoville.HOTween.HOTween.Play("BlackBgFacdIn");
	}
	
	//警告声播放完毕之后需要执行的动作，展示恶劣天气
	void ShowBadWeather()
	{
		canClick = true;
		// For lightning both blocks run: the flashes show, the cloud and lightning loops start and
		// the red button prompt plays. Rain gets the rain loop and the green prompt, and big
		// clouds get nothing here.
		if(weatherId == 2)
		{
			flashs[0].SetActive(true);
			flashs[1].SetActive(true);
			flashs[2].SetActive(true);
			guiderSoundControl.PlayLoopSound("cloud");
		}
		
		if(weatherId == 2)
		{
			guiderSoundControl.PlayLoopSound("lightning");
			PlaySound("redBtn-guider");
		}
		else if(weatherId == 1)
		{
			guiderSoundControl.PlayLoopSound("raining");
			PlaySound("greenBtn-guider");
		}
	}
	
	void SayGood()
	{
		string goodSoundPath  = GlobalVariable.GetGoodSoundPath();
		AudioClip clip = Resources.Load(goodSoundPath) as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
	
	/// <summary>
	/// Each control method acts only for its own weather and clears canClick first, so repeated
	/// clicks give praise only once.
	/// </summary>
	void WeatherControl1()
	{
		if(weatherId == 0 && canClick)
		{
			canClick = false;
			BigCloudWeatherControl();
			SayGood();
		}
	}
	
	void WeatherControl2()
	{
		if(weatherId == 1 && canClick)
		{
			canClick = false;
			RainWeatherControl();
			SayGood();
		}
	}
	
	void WeatherControl3()
	{
		if(weatherId == 2 && canClick)
		{
			canClick = false;
			FlashWeatherControl();
			SayGood();
		}
	}

	void RainWeatherControl()
	{
		Debug.Log("RainWeatherControl");
		alertObj.SetActive(false);
		Holoville.HOTween.HOTween.Play("whiteBgFacdIn");
		Holoville.HOTween.HOTween.Play("BlackBgFacdOut");
		// Particles keep spawning for 2 s after the rain is cleared, and then the repeat is
		// cancelled.
		Invoke("StopRain",2f);
	}

	void StopRain()
	{
		CancelInvoke("CreateRainParticle");
	}

	void FlashWeatherControl()
	{
		Debug.Log("FlashWeatherControl");
		alertObj.SetActive(false);
		Holoville.HOTween.HOTween.Play("BlackCloud1MoveOut");
		Holoville.HOTween.HOTween.Play("BlackCloud2MoveOut");
	}

	void ShowGoodWeahter()
	{
		Debug.Log("ShowGoodWeahter");

		// Only rain and lightning restore the normal clouds here; big-cloud weather ends through
		// BigCloudMoveEndComplete instead.
		if(weatherId == 1)
		{
			normalClouds[0].SetActive(true);
			normalClouds[1].SetActive(true);
			StartCoroutine("PlayEndSoundAction");
		}

		if(weatherId == 2)
		{
			normalClouds[0].SetActive(true);
			normalClouds[1].SetActive(true);
			StartCoroutine("PlayEndSoundAction");
		}
		guiderSound.SetActive(false);
	}

	void BlackCloudMoveOutCompelete()
	{
		flashs[0].SetActive(false);
		flashs[1].SetActive(false);
		flashs[2].SetActive(false);
		Holoville.HOTween.HOTween.Play("whiteBgFacdIn");
		Holoville.HOTween.HOTween.Play("BlackBgFacdOut");
	}

	void BigCloudWeatherControl()
	{
		Holoville.HOTween.HOTween.Play("BigCloud2");
		Holoville.HOTween.HOTween.Play("BigCloud3");
		alertObj.SetActive(false);
	}

	void BigCloudMove(int cloudId,float moveTime)
	{
		var tp = new TweenParms();
		// The id lets PauseForBigCloudMove pause this tween, and BigCloudWeatherControl play it
		// again, by name.
		tp.Id("BigCloud" + cloudId.ToString());
		tp
		.AutoKill(true)
		.Prop("position",normalClouds[cloudId].GetComponent<HOPath>().MakePlugVector3Path())
		.Ease(EaseType.Linear)
		.Loops(1, LoopType.Restart)
		.Delay(1);
		
		//最后一块云做特殊处理
		if(cloudId == 3)
		{
			// Only cloud 3 gets callbacks: its pause enables clicking, and the end of its path
			// starts the end sequence.
			tp.OnComplete(BigCloudMoveEndComplete);
			tp.OnPause(BigCloudMoveBeginComplete);
			// At 6 s, which falls within the 1 s delay plus the 10 s tween, both big clouds stop
			// partway along their paths until a correct click plays them again.
			Invoke("PauseForBigCloudMove",6f);
		}
			
		HOTween.To(normalClouds[cloudId].transform, moveTime,tp);
	}

	void PauseForBigCloudMove()
	{
		
		if(weatherId == 0)
		{
			PlaySound("blueBtn-guider");
		}

		Holoville.HOTween.HOTween.Pause("BigCloud2");
		Holoville.HOTween.HOTween.Pause("BigCloud3");
	}

	void BigCloudMoveBeginComplete()
	{
		Debug.Log("BigCloudMoveBeginComplete");
		canClick = true;
	}

	void BigCloudMoveEndComplete()
	{
		Debug.Log("BigCloudMoveEndComplete");

		guiderSound.SetActive(false);
		StartCoroutine("PlayEndSoundAction");
	}

	/// <summary>
	/// Waits 5 s and may show the loading prefab for 3 s when ads can show. It then kills all
	/// tweens before raising the level and loading the next scene.
	/// </summary>
	IEnumerator FinishGame()
	{
		yield return new WaitForSeconds(5f);
		if(nextLoadScencePrefab && adsContrl && adsContrl.canShowInterstitialAds){
			GameObject nextLoadScenceObj = Instantiate(nextLoadScencePrefab,middleCenter.position,this.transform.rotation) as GameObject;
			yield return new WaitForSeconds(3);
			if(nextLoadScenceObj)
				nextLoadScenceObj.transform.GetChild(1).gameObject.SetActive(false);
		}
		if(adsContrl){
			adsContrl.DestroyNormalAd();
			Debug.Log("show ShowInterstitialAd");
			adsContrl.ShowInterstitialAd();
		}

		Debug.Log("FinishGame");
		HOTween.Kill();
		GlobalVariable.level += 1;
		Debug.Log(GlobalVariable.goToNextSceneName);
		GameUtility.GoToSceneName(GlobalVariable.goToNextSceneName,true);
	}

	IEnumerator PlayEndSoundAction()
	{
		yield return new WaitForSeconds(2f);
		
		AudioClip endClip = Resources.Load("Sounds/AirPlane/503-end") as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(endClip);
		
		yield return new WaitForSeconds(endClip.length);

		AudioClip takeOffClip = Resources.Load("Sounds/AirPlane/planeTakeOff") as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(takeOffClip);
		
		StartCoroutine(FinishGame());
	}

	/// <summary>
	/// Routes sound through the guider's sound control instead of this object's AudioSource.
	/// </summary>
	void PlaySound(string soundPath)
	{
		guiderSoundControl.PlaySound(soundPath);
	}
	
	void CreateRainParticle()
	{
		Debug.Log("CreateParticle");
		GameObject particle = Instantiate (particlePrefabs[0], this.transform.position,this.transform.rotation) as GameObject;
		// Each rain particle object is destroyed 6 s after it spawns.
		Destroy(particle, 6);
	}

}
