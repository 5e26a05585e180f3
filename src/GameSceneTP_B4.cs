/*
 * Runs a find-the-role round over windowObjs. InitData shuffles the roles d01 to d04 onto the
 * windows and records which window got d03. Windows open 5 seconds after load, close 0.35 seconds
 * later and show their question buttons. CheckAnswer ends the round when the given tagId is that
 * window. On a miss it counts the error, reveals the right window, and after 1 second reshuffles
 * and repeats the reveal. The ending awards stars from the error count, plays two sounds and
 * returns to Home.
 */
using UnityEngine;
using System.Collections;
using Hashtable = System.Collections.Hashtable;

public class GameSceneTP_B4 : MonoBehaviour
{

	public GameObject[] windowObjs;
	public GameObject awardObj;
	/// <summary>
	/// Misses counted by CheckAnswer; SayEncourage turns 0, 1 to 2, and 3 or more into 3, 2 and 1
	/// stars.
	/// </summary>
	public int hasPlacedWrongCount;
	
	private AdsBannerControl_Android adsContrl;

	public GameObject nextLoadScencePrefab;
	public Transform middleCenter;
		
	private GuiderSoundControl guiderSoundContrl;

	private bool hasAnswered;
	/// <summary>
	/// Index of the window holding d03 after the latest shuffle.
	/// </summary>
	private int hasAnswerObjId;

	void Start ()
	{
		adsContrl = (AdsBannerControl_Android)FindObjectOfType (typeof(AdsBannerControl_Android));
		if (adsContrl) {
			Debug.Log ("GameSceneTP AdsBannerControl has create");
		} else {
			Debug.Log ("GameSceneTP AdsBannerControl has null");
		}
		
		GlobalVariable.LevelInitSettingData ();

		InitData ();
		
		Invoke ("OpenAllWindows", 5f);
		
		GameObject guiderObj = GameObject.Find("GuiderSound");
		if(guiderObj){
			guiderSoundContrl = guiderObj.GetComponent<GuiderSoundControl>();
		}
	}
	
	void Update ()
	{
	
	}
	
	//Back To Home function
	void OnBackHome ()
	{
		GameUtility.GoToSceneName ("Home", true);
	}
	
	void InitData(){
		string[] workNames = new string[4];
		for(int i=0;i<workNames.Length;i++){
			// Builds d01, d02, d03 and d04 before shuffling.
			workNames[i] = "d0" + (i+1).ToString();
		}
		string[] randomWorkNames = GameUtility.RandomSort<string>(workNames);
		GameUtility.PrintStringArray(randomWorkNames);
		for(int i=0;i<randomWorkNames.Length;i++){
			if(randomWorkNames[i] == "d03"){
				hasAnswerObjId = i;
			}
		}
				
		// Window i gets tagId i, starts closed and receives role randomWorkNames[i], so a tagId
		// passed to CheckAnswer is an index into this array.
		for(int i=0;i<windowObjs.Length;i++){
			windowObjs[i].GetComponent<BuildingWindowControl>().tagId = i;
			windowObjs[i].GetComponent<BuildingWindowControl>().CloseWindow();
			windowObjs[i].GetComponent<BuildingWindowControl>().CreateRole(randomWorkNames[i]);
		}
		
	}
	
	public void CheckAnswer(int tagId){
	
		if(hasAnswerObjId == tagId){
			hasAnswered = true;
			Debug.Log("Great!");
			// All question buttons are hidden right away, so no further window can be picked
			// during the ending.
			windowObjs[hasAnswerObjId].GetComponent<BuildingWindowControl>().ShowCheif();
			for(int i=0;i<windowObjs.Length;i++){
				windowObjs[i].GetComponent<BuildingWindowControl>().ShowBtnWenhao(false);
			}
			
			Invoke("SayEndGame",0.6f);
			
			
		}else{
			Debug.Log("Try Again!");
			hasPlacedWrongCount = hasPlacedWrongCount + 1;
			
			// On a miss the correct window opens to show the answer before the retry.
			windowObjs[hasAnswerObjId].GetComponent<BuildingWindowControl>().OpenWindow();
			windowObjs[hasAnswerObjId].GetComponent<BuildingWindowControl>().ShowCheiflaugh();
			
			for(int i=0;i<windowObjs.Length;i++){
				windowObjs[i].GetComponent<BuildingWindowControl>().ShowBtnWenhao(false);
			}
			
			guiderSoundContrl.PlayCommonSound("clickBad");
			
			Invoke("PlayAgain",1f);			
		}
		
	}
	
	void OpenAllWindows(){
		
		for(int i=0;i<windowObjs.Length;i++){
			windowObjs[i].GetComponent<BuildingWindowControl>().OpenWindow();
		}
		
		// The roles stay visible for 0.35 seconds before the windows close again.
		Invoke("CloseAllWindows",0.35f);
		
	}
	
	void CloseAllWindows(){
		for(int i=0;i<windowObjs.Length;i++){
			windowObjs[i].GetComponent<BuildingWindowControl>().CloseWindow();	
			windowObjs[i].GetComponent<BuildingWindowControl>().ShowBtnWenhao(true);
		}	
	}
	
	void PlayAgain(){
		guiderSoundContrl.PlaySound("204-guide2");
		
		for(int i=0;i<windowObjs.Length;i++){
			windowObjs[i].GetComponent<BuildingWindowControl>().CloseWindow();	
			windowObjs[i].GetComponent<BuildingWindowControl>().ShowBtnWenhao(false);
		}
		// The roles are reshuffled, so the answer window usually moves; the reveal repeats 5
		// seconds later.
		InitData();
		Invoke("OpenAllWindows",5f);
	}

	void SayEndGame ()
	{
		StartCoroutine ("SayEncourage");
	}
	
	IEnumerator SayEncourage()
	{
		
		string carHuSound = string.Empty;
		float delayTime = 3f;
		string soundPath = GlobalVariable.GetGoodSoundPath ();
		
		awardObj.SetActive(true);
		
		AwardObjectControl awardObjectContrl = awardObj.GetComponent<AwardObjectControl>();
		if(hasPlacedWrongCount == 0){
			awardObjectContrl.awardStarCount = 3;
		}else if(hasPlacedWrongCount >= 1 && hasPlacedWrongCount <= 2){
			awardObjectContrl.awardStarCount = 2;
		}else if(hasPlacedWrongCount >= 3){
			awardObjectContrl.awardStarCount = 1;
		}
		
		AudioClip clip = (AudioClip)Resources.Load (soundPath);
		GetComponent<AudioSource>().PlayOneShot (clip);
		// The clip's length sets the wait before the 204-end guide line plays.
		yield return new WaitForSeconds (clip.length);

		guiderSoundContrl.PlaySound("204-end");
		
		StartCoroutine (GoToHome (delayTime));
		
	}
	
	IEnumerator GoToHome (float waitTime)
	{
		
		// With the delay of 3 passed in by SayEncourage, this waits 3.5 seconds before the
		// optional loading object and the ads.
		yield return new WaitForSeconds (waitTime + 0.5f);
		
		
		if (nextLoadScencePrefab && adsContrl && adsContrl.canShowInterstitialAds) {
			GameObject nextLoadScenceObj = Instantiate (nextLoadScencePrefab, middleCenter.position, transform.rotation)as GameObject;
			yield return new WaitForSeconds (3f);
			if (nextLoadScenceObj) {
				nextLoadScenceObj.transform.GetChild (1).gameObject.SetActive (false);
			}
		}


		Debug.Log ("show ShowInterstitialAd");
		if (adsContrl) {
			adsContrl.DestroyNormalAd();
			adsContrl.ShowInterstitialAd ();
		}

		GameUtility.GoToSceneName ("Home", true);
		
	}
}
