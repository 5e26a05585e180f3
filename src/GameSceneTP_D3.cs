/*
 * Drives a two-truck job scene. It picks 3 or 4 jobs, shows that many hold icons, plays the
 * matching guide sound and brings the second truck in after 2 s. Each FinishJob call marks the
 * next icon as done. The call for the last job plays a praise sound and the end sound, then moves
 * on to the next level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameSceneTP_D3: MonoBehaviour
{
	//物品引用
	public GameObject truck1,truck2;
	public GameObject[] holdIcons;

	//参数
	public bool hasFinishJob = false;
	
	//外部引用
	public GuiderSoundControl guiderSoundContrl;
	private AdsBannerControl_Android adsContrl;
	
	//内部变量
	public int needJobCount;
	public int jobIdx;
	
	//外部对象调用
	public GameObject nextLoadScencePrefab;
	public Transform middleCenter;
	
	private Truck1Control truck1Contrl;
	private Truck2Control truck2Contrl;
	
	// Use this for initialization
	void Start ()
	{
		adsContrl = FindObjectOfType<AdsBannerControl_Android>();
			
		if (adsContrl) {
			Debug.Log("GameSceneTP AdsBannerControl has create");
		} else {
			Debug.Log("GameSceneTP AdsBannerControl has null");
		}
		
		GlobalVariable.LevelInitSettingData();
		
		hasFinishJob = false;
		
		truck1Contrl = truck1.GetComponent<Truck1Control>();
		truck2Contrl = truck2.GetComponent<Truck2Control>();

		Invoke("Truck2MoveIn",2f);
		// The int Range excludes 5, so the count is 3 or 4, and holdIcons must have at least that
		// many entries.
		needJobCount = Random.Range(3,5);
		guiderSoundContrl.PlaySound("403-guide" + needJobCount.ToString());

		for(int i=0;i < needJobCount;i++)
		{
			GameUtility.changeTK2dSpriteImage(holdIcons[i],"D-c02");
			holdIcons[i].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void Truck2MoveIn()
	{
		truck2Contrl.MoveToFirstPoint();
	}

	public void Truck1BeginDing()
	{
		truck1Contrl.DingAction();
	}

	public void ShowStones()
	{
		truck2Contrl.ShowStones();
	}
	
	/// <summary>
	/// Marks icon jobIdx as done, then advances jobIdx. The end sequence starts when the finished
	/// index equals needJobCount-1; with 3 jobs, the third call (index 2) ends the scene.
	/// </summary>
	public void FinishJob()
	{
		ChangeHoldIcon(jobIdx);
		if(jobIdx == needJobCount-1)
		{
			hasFinishJob = true;
			StartCoroutine("SayEnd");
		}
		jobIdx++;
	}

	IEnumerator SayEnd()
	{
		yield return new WaitForSeconds(1f);
		string goodSoundPath  = GlobalVariable.GetGoodSoundPath();
		// An empty path skips the praise and goes straight to the end sound.
		if(goodSoundPath != string.Empty)
		{
			AudioClip goodClip = Resources.Load(goodSoundPath) as AudioClip;
			GetComponent<AudioSource>().PlayOneShot(goodClip);
			// Waiting for each clip's length keeps the praise, the end sound and the scene change
			// from overlapping.
			yield return new WaitForSeconds(goodClip.length);
		}

		AudioClip endClip = Resources.Load("Sounds/Construction/403-end") as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(endClip);
		
		yield return new WaitForSeconds(endClip.length);

		StartCoroutine(NextToLevel());
	}
	
	void ChangeHoldIcon(int idx)
	{
		GameUtility.changeTK2dSpriteImage(holdIcons[idx],"D-c01");
		PlaySound("Sounds/Construction/jobOk");
	}
	
	IEnumerator NextToLevel()
	{
		yield return new WaitForSeconds(1.2f);
		if(nextLoadScencePrefab && adsContrl && adsContrl.canShowInterstitialAds){
			GameObject nextLoadScenceObj = Instantiate(nextLoadScencePrefab,middleCenter.position,this.transform.rotation) as GameObject;
			yield return new WaitForSeconds(3f);
			if(nextLoadScenceObj)
				nextLoadScenceObj.transform.GetChild(1).gameObject.SetActive(false);
		}
		if(adsContrl){
			adsContrl.DestroyNormalAd();
			Debug.Log("show ShowInterstitialAd");
			adsContrl.ShowInterstitialAd();
		}
		GlobalVariable.level += 1;
		GameUtility.GoToSceneName(GlobalVariable.goToNextSceneName,true);
	}
	
	void PlaySound(string soundPath)
	{
		AudioClip clip = Resources.Load(soundPath) as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
	
}
