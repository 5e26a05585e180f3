/*
 * Plays praise audio when a level ends and then leaves the scene. Ready and ReadyToScene run the
 * same sequence: an optional praise clip, then each finishGameSounds clip in turn, then removal of
 * the banner ad; ReadyForClothing plays only the clothing praise clip before removing the banner.
 * The follow-up coroutine waits, may show a loading prefab, asks for an interstitial ad and loads
 * either GlobalVariable.goToNextSceneName with the level raised by one, or the name stored by
 * ReadyToScene.
 */
using UnityEngine;
using System.Collections;

public class SayEncourageForEndGame : MonoBehaviour
{
	public AudioClip[] finishGameSounds;
	public GameObject nextLoadScencePrefab;
	public Transform middleCenter;//最中间位置
	public bool needSayGoodSoud = true;
	public float delayTimeGoNextScene = 0.5f;
	public bool needFadeTransition = true;
	
	private AdsBannerControl_Android adsContrl;
	private AudioSource audioSource;
	private string readyToSceneName = string.Empty;
	// Use this for initialization
	void Start ()
	{
		adsContrl = GameObject.FindObjectOfType<AdsBannerControl_Android> ();
		audioSource = this.GetComponent <AudioSource>();
		// A spatialBlend of 0 plays the clips as 2D, so their volume does not depend on distance
		// from the listener.
		audioSource.spatialBlend = 0f;
	}

	public void Ready() {
		this.StartCoroutine("SayEncourage");
	}


	public void ReadyForClothing() {
		this.StartCoroutine("SayClothingEncourage");
	}

	public IEnumerator SayEncourage(){
		string goodSoundPath = GlobalVariable.GetGoodSoundPath();
		yield return new WaitForSeconds(0.2f);
		if (needSayGoodSoud) {
			AudioClip goodClip = (AudioClip)Resources.Load (goodSoundPath);
			audioSource.PlayOneShot (goodClip);
			// Waiting for the clip length keeps the next sound from overlapping this one; a
			// missing resource makes goodClip null and this line throws.
			yield return new WaitForSeconds (goodClip.length + 0.3f);
		}

		if (finishGameSounds.Length > 0) {
			for (int i = 0; i < finishGameSounds.Length; i++) {
				AudioClip finishClip = finishGameSounds [i];
				audioSource.PlayOneShot (finishClip);
				// Each clip plays to its full length before the next starts; an empty array skips
				// straight to the banner removal.
				yield return new WaitForSeconds (finishClip.length);
			}
		}
		if (adsContrl) {
			adsContrl.DestroyNormalAd ();
		}
		this.StartCoroutine(GoToNextLevel(delayTimeGoNextScene));
	}

	private IEnumerator GoToNextLevel(float waitTime) {
		// The extra 1.2 seconds always adds to the given delay: with the default 0.5 the scene
		// change waits 1.7 seconds first.
		yield return new WaitForSeconds(waitTime + 1.2f);
		// The loading prefab appears only when an ad controller exists and reports that
		// interstitials may be shown; after three seconds its second child is hidden.
		if (nextLoadScencePrefab && adsContrl && adsContrl.canShowInterstitialAds) {
			GameObject nextLoadScenceObj = (GameObject)Instantiate(nextLoadScencePrefab, middleCenter.position, this.transform.rotation);
			yield return new WaitForSeconds(3f);
			if (nextLoadScenceObj) {
				nextLoadScenceObj.transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		Debug.Log("show ShowInterstitialAd");
		if (adsContrl) {
			adsContrl.ShowInterstitialAd ();
		}
        // The level is advanced before the load, so a level of 101 goes on as 102.
        GlobalVariable.level = GlobalVariable.level + 1;
        Debug.Log("== goToNextSceneName:" + GlobalVariable.goToNextSceneName + "==");
		GameUtility.GoToSceneName (GlobalVariable.goToNextSceneName, needFadeTransition);
	}

	public IEnumerator SayClothingEncourage(){
		string goodSoundPath = GlobalVariable.GetGoodClothingSoundPath();

		yield return new WaitForSeconds(0.2f);
		
		AudioClip goodClip =	(AudioClip)Resources.Load(goodSoundPath);
		audioSource.PlayOneShot (goodClip);
		yield return new WaitForSeconds(goodClip.length + 0.3f);

		if (adsContrl) {
			adsContrl.DestroyNormalAd ();
		}

		this.StartCoroutine(GoToNextLevel(delayTimeGoNextScene));
	}


	public void ReadyToScene(string sceneName) {
		// Kept in a field because the coroutine started by name takes no argument; GoToScene reads
		// it later.
		readyToSceneName = sceneName;
		this.StartCoroutine("SayEncourageToScene");
	}
	
	public IEnumerator SayEncourageToScene(){
		string goodSoundPath = GlobalVariable.GetGoodSoundPath();
		yield return new WaitForSeconds(0.2f);
		if (needSayGoodSoud) {
			AudioClip goodClip = (AudioClip)Resources.Load (goodSoundPath);
			audioSource.PlayOneShot (goodClip);
			yield return new WaitForSeconds (goodClip.length + 0.3f);
		}
		
		if (finishGameSounds.Length > 0) {
			for (int i = 0; i < finishGameSounds.Length; i++) {
				AudioClip finishClip = finishGameSounds [i];
				audioSource.PlayOneShot (finishClip);
				yield return new WaitForSeconds (finishClip.length);
			}
		}
		if (adsContrl) {
			adsContrl.DestroyNormalAd ();
		}
		this.StartCoroutine(GoToScene(delayTimeGoNextScene));
	}
	
	private IEnumerator GoToScene(float waitTime) {
		yield return new WaitForSeconds(waitTime + 1.2f);
		if (nextLoadScencePrefab && adsContrl && adsContrl.canShowInterstitialAds) {
			GameObject nextLoadScenceObj = (GameObject)Instantiate(nextLoadScencePrefab, middleCenter.position, this.transform.rotation);
			yield return new WaitForSeconds(3f);
			if (nextLoadScenceObj) {
				nextLoadScenceObj.transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		Debug.Log("show ShowInterstitialAd");
		if (adsContrl) {
			adsContrl.ShowInterstitialAd ();
		}
		// Unlike GoToNextLevel, this leaves GlobalVariable.level unchanged.
		GameUtility.GoToSceneName (readyToSceneName, needFadeTransition);
	}
}
