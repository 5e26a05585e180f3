/*
 * Runs a placement level from a JSON config loaded from Resources. The config lists numbered
 * groups of packs, and each group gets one item button per pack under whilePanel. The public
 * LoadNextPacksGroup counts one placement per call. Once every pack in the group is placed, it
 * moves to the next group, plays out groups whose first pack is listed in NotNeedPlace, and after
 * the last group starts an ending chosen by GlobalVariable.level. For level 104 the groups are
 * shuffled, and each round goes through FiremanFireFighting and FiremanHasRecusedOne instead.
 * SayEncourage sets award stars and plays the end sounds, then GoToNextLevel advances the level
 * and loads the next scene.
 */
using UnityEngine;
using System.Collections;
using Hashtable = System.Collections.Hashtable;

public class GameSceneTP_A1 : MonoBehaviour {
	
	public GameObject itemButtonPrefab;
	public GameObject whilePanel;
	public GameObject refPoint1;
	public GameObject refPoint2;
	public GameObject awardObj;
	/// <summary>
	/// Reset to 0 in Start. For levels 104, 304, 404 and 504, SayEncourage turns it into award
	/// stars: 0 gives 3, 1 to 2 gives 2, and 3 or more gives 1.
	/// </summary>
	public int hasPlacedWrongCount;
	
	private AdsBannerControl_Android adsContrl;
	private int packsGroupCount;
	/// <summary>
	/// 1-based suffix of the config keys GroupPacks1..GroupPacksN. Advancing it past
	/// packsGroupCount ends the level.
	/// </summary>
	private int currentPacksGroupId = 1;
	/// <summary>
	/// Placements counted in the current group. It is compared against the group's pack count and
	/// set back to 0 when a new group starts.
	/// </summary>
	private int currentPacksGroupHasPlacedCount;
	private Hashtable configData;
	private string[] notNeedPlace;
	private string[] currentPacksGroup;
	/// <summary>
	/// Copied from GroupCount. In level 104 it bounds the rescue rounds and picks the fireman
	/// frame.
	/// </summary>
	private int needToHelpCount;
	/// <summary>
	/// Parsed from the last character of the current group's first pack name, so it is a single
	/// digit. FiremanFireFighting uses it to find RescueRole&lt;waterId&gt;.
	/// </summary>
	private int waterId;
	private GuiderSoundControl guiderSoundContrl;
	private int currentNeedToHelpIdx = 1;
	
	public GameObject nextLoadScencePrefab;
	public Transform middleCenter;
	public bool itemButtonCanShowText = true;
	
	void Start () 
	{
		adsContrl = (AdsBannerControl_Android)FindObjectOfType (typeof(AdsBannerControl_Android));
		// A spatial blend of 0 makes this source play as 2D sound, with the same volume wherever
		// the listener is.
		this.GetComponent<AudioSource> ().spatialBlend = 0f;
		if (adsContrl) {
			Debug.Log ("GameSceneTP AdsBannerControl has create");
		} else {
			Debug.Log ("GameSceneTP AdsBannerControl has null");
		}
		
		GlobalVariable.LevelInitSettingData ();
		
		// LoadConfigData runs after LevelInitSettingData, reading the config name from
		// GlobalVariable.currentConfigDataName.
		LoadConfigData (GlobalVariable.currentConfigDataName);	
		
		GameObject guiderObj = GameObject.Find("GuiderSound");
		if(guiderObj){
			guiderSoundContrl = guiderObj.GetComponent<GuiderSoundControl>();
		}
		hasPlacedWrongCount = 0;
	}
	
	void Update () 
	{
		
	}
	
	//Back To Home function
	void OnBackHome () 
	{
		if(adsContrl){
			adsContrl.ShowInterstitialAd ();
		}
		GameUtility.GoToSceneName ("Home", true);
	}
	
	void LoadConfigData (string fileName)
	{
		// ToString on the loaded asset supplies the JSON text for hashtableFromJson. The keys read
		// are GroupCount, NotNeedPlace, GroupPacks1..N (all pipe-separated pack names), and one
		// key per pack name holding its pipe-separated item names.
		object resObjJson = Resources.Load (fileName);
		string resObjJsonString = resObjJson.ToString ();
		configData = resObjJsonString.hashtableFromJson();
		packsGroupCount = int.Parse (configData ["GroupCount"].ToString());
		needToHelpCount = packsGroupCount;
		notNeedPlace = configData ["NotNeedPlace"].ToString().Split('|');

		//Random GroupPacks
		if (GlobalVariable.level == 104) {
			string[] tempArr = new string[packsGroupCount];
			for(int i=1;i<=packsGroupCount;i++){
				tempArr[i-1] = configData ["GroupPacks" + i.ToString()].ToString();
			}
			// The shuffled group strings are written back under GroupPacks1..N, so every later
			// lookup by currentPacksGroupId sees the new order. With groups A, B and C,
			// GroupPacks1 ends up holding whichever one RandomSort puts first.
			string[] groupPacksArr = GameUtility.RandomSort<string>(tempArr);
			for(int i=0;i<groupPacksArr.Length;i++){
				configData ["GroupPacks" + (i+1).ToString()] = groupPacksArr[i];
			}
		}
		
		currentPacksGroup = configData ["GroupPacks" + currentPacksGroupId.ToString()].ToString().Split('|');
		// The first buttons appear 4 seconds after load. Invoke finds the method by name, so
		// renaming CreateItemButtons breaks this call.
		Invoke ("CreateItemButtons", 4f);
	}
	
	/// <summary>
	/// First destroys the previous group's buttons, found by the name ItemButton-&lt;pack&gt;, then
	/// spawns one button per pack in currentPacksGroup.
	/// </summary>
	void CreateItemButtons ()
	{
		//Remove Prev Gruop ItemButton GameObject 
		if (currentPacksGroupId > 1) {
			string[] leavePackGroup = configData ["GroupPacks" + (currentPacksGroupId - 1).ToString()].ToString().Split('|');
			for (int i=0; i<leavePackGroup.Length; i++) {
				RemovePrevGameObject ("ItemButton-" + leavePackGroup [i]);
			}	
		}
		
		//Create Current Group ItemButton
		for (int i=0; i<currentPacksGroup.Length; i++) {
			
			// Index 1 is placed at refPoint2; every other index uses refPoint1.
			Vector3 refPoint = refPoint1.transform.position;
			if (i == 1) {
				refPoint = refPoint2.transform.position;		
			}
			
			string packName = currentPacksGroup[i];
			Debug.Log("packName:" + packName);
			string[] itemNames = configData [packName].ToString().Split('|');
			
			GameObject tempButton = Instantiate (itemButtonPrefab, refPoint, transform.rotation) as GameObject;
			tempButton.transform.parent = whilePanel.transform;
			// RemovePrevGameObject and SetItemButtonTextNoVisable find this button again by this
			// name.
			tempButton.name = "ItemButton-" + packName;
			
			ItemButtonControl tempButtonContrl = tempButton.GetComponent<ItemButtonControl>();
			tempButtonContrl.packName = packName;					    
			tempButtonContrl.showText = itemButtonCanShowText;
			
			if(GlobalVariable.level == 104){
				tempButtonContrl.objectType = ItemButtonControl.ObjectType.Water;
			}else{
				tempButtonContrl.objectType = ItemButtonControl.ObjectType.Normal;
			}
			
			// initData runs after packName, showText and objectType have been set on the control.
			tempButtonContrl.initData (itemNames);
			
			
			if(GlobalVariable.level == 104){
				// Only the first group's guide is shown from here. Later level-104 rounds get
				// theirs from FiremanHasRecusedOne.
				if(currentPacksGroupId == 1){
					ShowGuideToFireFighting();
				}
				// A first pack named pack3 gives waterId 3. The value is the same on every pass of
				// the loop, since it always reads index 0.
				waterId = int.Parse(currentPacksGroup[0].Substring(currentPacksGroup[0].Length-1));	
			}
				
		}
	}
	
	//Remove Prev Gruop ItemButton GameObject 
	void RemovePrevGameObject (string objName)
	{
		GameObject temp = GameObject.Find (objName);
		if (temp) {
			Destroy (temp);
		}	
	}
	
	public void LoadNextPacksGroup ()
	{
		// Only the call that brings the count up to the group's size does anything more.
		currentPacksGroupHasPlacedCount++;
		if (currentPacksGroupHasPlacedCount == currentPacksGroup.Length) {
			currentPacksGroupId++;	
			// Past the last group, the text on the final group's buttons is hidden. Levels 103 and
			// 203 then drive a car, 104 starts the fireman, 504 flies the plane in, and any other
			// level goes straight to SayEndGame.
			if (currentPacksGroupId > packsGroupCount) {
				
				for(int i=0;i<currentPacksGroup.Length;i++){
					Debug.Log(currentPacksGroup[i]);
					SetItemButtonTextNoVisable("ItemButton-" + currentPacksGroup[i]);
				}
				
				Debug.Log ("Game ready Finish");
				if (GlobalVariable.level == 103 || GlobalVariable.level == 203) {
					StartCoroutine ("CarMoveToPath");	
				} else if (GlobalVariable.level == 104) {
					
					FiremanFireFighting ();
					
				} else if (GlobalVariable.level == 504) {
					PlaneGoIn();
				} else {
					SayEndGame ();
				}
				return;
			}
			
			Debug.Log ("Load Next Group Packs");
			currentPacksGroup = configData ["GroupPacks" + currentPacksGroupId.ToString()].ToString().Split('|');
			
			// A group whose first pack is in NotNeedPlace plays itself out. The previous buttons
			// are removed, packs from index 1 on fade out, pack 0 fades in, and the group is then
			// completed through recursion.
			if(CheckIsNotNeedPlacePack(currentPacksGroup[0])){
				Debug.Log ("IsNotNeedPlacePack");
				//Remove Prev Gruop ItemButton GameObject 
				if (currentPacksGroupId > 1) {
					string[] leavePackGroup = configData ["GroupPacks" + (currentPacksGroupId - 1).ToString()].ToString().Split('|');
					for (int i=0; i<leavePackGroup.Length; i++) {
						RemovePrevGameObject ("ItemButton-" + leavePackGroup [i]);
					}	
				}
				
				//Hide no need place Pack
				for(int i=1;i<currentPacksGroup.Length;i++){
					GameObjectFaceOut(currentPacksGroup[i]);
				}
				
				GameObjectFaceIn(currentPacksGroup[0]);
				// For a group of 3 the count becomes 2, so the recursive call raises it to 3,
				// equal to the group size, and advances again. That may chain through several
				// skipped groups or finish the level.
				currentPacksGroupHasPlacedCount = currentPacksGroup.Length-1;
				LoadNextPacksGroup();
				
			}else{
				
				
				
				// Level 104 builds no buttons here. FiremanFireFighting runs, and the next round's
				// buttons come from FiremanHasRecusedOne.
				if(GlobalVariable.level == 104){
					FiremanFireFighting();
				}else{
					CreateItemButtons ();
				
					for(int i=0;i<currentPacksGroup.Length;i++){
						// Each pack's companion object, named <pack>b, fades in alongside the new
						// buttons.
						GameObjectFaceIn(currentPacksGroup[i]  + "b");
					}
				}
			

				
				
			}
			
			// This reset also runs after the recursive call above has returned, so the count is 0
			// once the skip branch finishes.
			currentPacksGroupHasPlacedCount = 0;
			
		}
		
		
		
	}
	
	void GameObjectFaceIn(string name){
		GameObject temp = GameObject.Find(name);
		if(temp){
			temp.GetComponent<FadeChangeControl>().FadeIn();
		}
	}
	
	void GameObjectFaceOut(string name){
		GameObject temp = GameObject.Find(name);
		if(temp){
			temp.GetComponent<FadeChangeControl>().FadeOut();
		}
	}
	
	/// <summary>
	/// Exact, case-sensitive match against each NotNeedPlace entry. An empty name matches only if
	/// the config string contains an empty segment.
	/// </summary>
	bool CheckIsNotNeedPlacePack(string name){
		for(int i=0;i<notNeedPlace.Length;i++){
			if(name == notNeedPlace[i]){
				return true;
			}
		}
		return false;
	}
	
	

	public void SayEndGame ()
	{
		StartCoroutine ("SayEncourage");
	}

	/// <summary>
	/// Chooses a good sound, a finish sound, a car sound and a delay per level. The sounds play in
	/// that order, each waited out for its clip length, and any left empty is skipped. A level not
	/// listed keeps the default good sound, plays no finish or car sound, and uses a 1 second
	/// delay.
	/// </summary>
	public IEnumerator SayEncourage ()
	{
		
		string finishSoundPath = string.Empty;
		string carHuSound = string.Empty;
		string goodSoundPath = GlobalVariable.GetGoodSoundPath ();
		
		float delayTime = 1f;
		
		if (GlobalVariable.level == 101) {
			carHuSound = "Sounds/Common/fireTruck1";
			finishSoundPath = "Sounds/FireTruck/101-end";
		}	else if (GlobalVariable.level == 102) {
			goodSoundPath = GlobalVariable.GetGoodClothingSoundPath();
			finishSoundPath = "Sounds/FireTruck/102-end";
			carHuSound = string.Empty;
			delayTime = 2f;
		} else if (GlobalVariable.level == 103) {
			finishSoundPath = "Sounds/FireTruck/103-end";
			carHuSound = string.Empty;
			delayTime = 2f;
		} else if (GlobalVariable.level == 104) {
			delayTime = 1f;
			carHuSound = string.Empty;
			finishSoundPath = "Sounds/Common/sayFinish2";
			// Levels 104, 304, 401 and 501 each wait 1 second here before continuing; 104 and 304
			// show the award after that wait.
			yield return new WaitForSeconds(1f);
			awardObj.SetActive(true);
			AwardObjectControl awardObjectContrl = awardObj.GetComponent<AwardObjectControl>();
			if(hasPlacedWrongCount == 0){
				awardObjectContrl.awardStarCount = 3;
			}else if(hasPlacedWrongCount >= 1 && hasPlacedWrongCount <= 2){
				awardObjectContrl.awardStarCount = 2;
			}else if(hasPlacedWrongCount >= 3){
				awardObjectContrl.awardStarCount = 1;
			}
		} else if (GlobalVariable.level == 201) {
			finishSoundPath = "Sounds/PoliceCar/201-end";		
			carHuSound = "Sounds/Common/PoliceCarSound";
			delayTime = 0f;
		} else if (GlobalVariable.level == 202) {
			finishSoundPath = "Sounds/Common/sayFinish3";
			goodSoundPath = GlobalVariable.GetGoodClothingSoundPath();
			carHuSound = "Sounds/Common/PoliceCarSound";
			delayTime = 0f;
		} else if (GlobalVariable.level == 203) {
			finishSoundPath = "Sounds/PoliceCar/203-end";
			carHuSound = string.Empty;
			delayTime = 1f;
		} else if (GlobalVariable.level == 301) {
			finishSoundPath = "Sounds/RaceCar/301-end1";
			carHuSound = "Sounds/RaceCar/301-end2";
			delayTime = 1f;
		} else if (GlobalVariable.level == 302) {
			finishSoundPath = "Sounds/RaceCar/302-end";
			goodSoundPath = GlobalVariable.GetGoodClothingSoundPath();
			carHuSound = "Sounds/RaceCar/Raceaccel";
			delayTime = 0f;
		} else if (GlobalVariable.level == 304) {
			finishSoundPath = "Sounds/Common/sayFinish2";
			delayTime = 1.5f;
			yield return new WaitForSeconds(1f);
			awardObj.SetActive(true);
			AwardObjectControl awardObjectContrl = awardObj.GetComponent<AwardObjectControl>();
			if(hasPlacedWrongCount == 0){
				awardObjectContrl.awardStarCount = 3;
			}else if(hasPlacedWrongCount >= 1 && hasPlacedWrongCount <= 2){
				awardObjectContrl.awardStarCount = 2;
			}else if(hasPlacedWrongCount >= 3){
				awardObjectContrl.awardStarCount = 1;
			}
		} else if (GlobalVariable.level == 401) {
			yield return new WaitForSeconds(1f);
			// An empty good sound path skips the praise clip for this level.
			goodSoundPath = string.Empty;
			finishSoundPath = "Sounds/Common/sayFinish1";
			carHuSound = "Sounds/Construction/401-end";
			delayTime = 1f;
		} else if (GlobalVariable.level == 402) {
			finishSoundPath = "Sounds/Construction/402-end";
			goodSoundPath = GlobalVariable.GetGoodClothingSoundPath();
			carHuSound = "Sounds/Common/D-a02";
			delayTime = 0f;
		} else if (GlobalVariable.level == 404) {
			finishSoundPath = "Sounds/Construction/404-end";
			delayTime = 1f;
			goodSoundPath = string.Empty;
			awardObj.SetActive(true);
			AwardObjectControl awardObjectContrl = awardObj.GetComponent<AwardObjectControl>();
			if(hasPlacedWrongCount == 0){
				awardObjectContrl.awardStarCount = 3;
			}else if(hasPlacedWrongCount >= 1 && hasPlacedWrongCount <= 2){
				awardObjectContrl.awardStarCount = 2;
			}else if(hasPlacedWrongCount >= 3){
				awardObjectContrl.awardStarCount = 1;
			}
		} else if (GlobalVariable.level == 501) {
			goodSoundPath = "Sounds/Common/sayFinish1";
			finishSoundPath = "Sounds/AirPlane/501-end";
			yield return new WaitForSeconds(1f);
			carHuSound = "Sounds/Common/airplaneSound";
			delayTime = 0f;
		} else if (GlobalVariable.level == 502) {
			finishSoundPath = "Sounds/AirPlane/502-end";
			goodSoundPath = string.Empty;
			carHuSound = "Sounds/Common/airplaneSound";
			delayTime = 0f;
		} else if (GlobalVariable.level == 504) {
			yield return new WaitForSeconds(0.5f);
			// guiderSoundContrl is only set when a GuiderSound object existed at Start.
			guiderSoundContrl.PlaySound("captin-laugh");
			guiderSoundContrl.PlaySound("captin-shadehand");
			yield return new WaitForSeconds(1f);
			finishSoundPath = "Sounds/Common/sayFinish2";
			delayTime = 1f;
			awardObj.SetActive(true);
			AwardObjectControl awardObjectContrl = awardObj.GetComponent<AwardObjectControl>();
			if(hasPlacedWrongCount == 0){
				awardObjectContrl.awardStarCount = 3;
			}else if(hasPlacedWrongCount >= 1 && hasPlacedWrongCount <= 2){
				awardObjectContrl.awardStarCount = 2;
			}else if(hasPlacedWrongCount >= 3){
				awardObjectContrl.awardStarCount = 1;
			}
		}
		
		// This 1 second pause comes on top of any level-specific wait above.
		yield return new WaitForSeconds(1f);
		if (goodSoundPath != string.Empty) {
			AudioClip goodClip = (AudioClip)Resources.Load (goodSoundPath);
			GetComponent<AudioSource>().PlayOneShot (goodClip);
			yield return new WaitForSeconds (goodClip.length);
		}
		if (finishSoundPath != string.Empty) {
			AudioClip finishClip = (AudioClip)Resources.Load (finishSoundPath);
			GetComponent<AudioSource>().PlayOneShot (finishClip);
			yield return new WaitForSeconds (finishClip.length);
		}
		
		if (carHuSound != string.Empty) {
			AudioClip carHuClip = (AudioClip)Resources.Load (carHuSound);
			GetComponent<AudioSource>().PlayOneShot (carHuClip);
			yield return new WaitForSeconds (carHuClip.length);
		}
		
		
		// The banner is destroyed before the transition; the interstitial is requested in
		// GoToNextLevel.
		if(adsContrl){
			adsContrl.DestroyNormalAd();
		}	
		
		// delayTime is used only by GoToNextLevel, to stretch how long the loading object stays
		// up.
		StartCoroutine (GoToNextLevel (delayTime));
	}
	
	IEnumerator GoToNextLevel (float waitTime)
	{	
		// Shown only when the prefab is assigned, an ads controller exists and interstitials are
		// allowed. With delayTime 1 it stays 2.5 seconds before its second child is hidden.
		if(nextLoadScencePrefab && adsContrl && adsContrl.canShowInterstitialAds){
			GameObject nextLoadScenceObj = Instantiate(nextLoadScencePrefab,middleCenter.position,transform.rotation) as GameObject;
			yield return new WaitForSeconds(waitTime + 1.5f);
			if(nextLoadScenceObj){
				nextLoadScenceObj.transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		
		//IsShowInterstitialAd
		if (GlobalVariable.level == 104 || GlobalVariable.level == 204 
			|| GlobalVariable.level == 304 || GlobalVariable.level == 404 || GlobalVariable.level == 504) {
			Debug.Log ("show ShowInterstitialAd");
			if(adsContrl){
				adsContrl.ShowInterstitialAd();
			}	
		} else {
			Debug.Log ("show ShowInterstitialAd");
			if(adsContrl){
				adsContrl.ShowInterstitialAd();
			}		
		}
		
		// The level advances before the scene change, so level 103 loads the next scene as 104.
		GlobalVariable.level++;
		GameUtility.GoToSceneName (GlobalVariable.goToNextSceneName, true);	
	}

	#region For Fire Fighting

	void SetItemButtonTextNoVisable (string name)
	{
		GameObject tempObj = GameObject.Find (name);
		if (tempObj) {
			tempObj.GetComponent<ItemButtonControl> ().SetTextNoVisable ();
		}
	}
	
	/// <summary>
	/// carName defaults to FireTruck; only levels 103 and 203 reach this coroutine from
	/// LoadNextPacksGroup. The guide line plays 3 seconds (103) or 3.5 seconds (203) after the car
	/// is sent along its path.
	/// </summary>
	IEnumerator CarMoveToPath ()
	{
		string carName = "FireTruck";
		if (GlobalVariable.level == 103) {
			carName = "FireTruck";
			guiderSoundContrl.PlayCommonLoopSound("fireTruck1");
		}else if(GlobalVariable.level == 203){
			carName = "PoliceCar";
			guiderSoundContrl.PlayCommonLoopSound("PoliceCarSound");
		}
		GameObject car = GameObject.Find (carName);
		if (car) {
			car.GetComponent<CarMoveToPathControl> ().GoToPathPoint ();	
		}
		if (GlobalVariable.level == 103) {
			yield return new WaitForSeconds (3f);
			guiderSoundContrl.PlaySound("103-guide2");
		}else if(GlobalVariable.level == 203){
			yield return new WaitForSeconds (3.5f);
			guiderSoundContrl.PlaySound("203-guide2");
		}
	}
	
	void ShowGuideToFireFighting ()
	{
		// The hint flashes the object named after the current group's first pack plus "b".
		GameObject firePack = GameObject.Find (currentPacksGroup [0] + "b");
		if (firePack) {
			firePack.GetComponent<FadeChangeControl>().FadeInOut();
		}
	}
	
	
	public void FiremanFireFighting ()
	{
		// The rescue target is found as RescueRole followed by waterId, so it follows the current
		// group's first pack.
		GameObject waterObject = GameObject.Find ("RescueRole" + waterId.ToString ());
		if (waterObject){
			waterObject.GetComponent<RescueRoleAction>().ShootToWater();
		}
			
		GameObject firemanRoleObj = GameObject.Find ("Fireman");
		if (firemanRoleObj) {
			string frameName = "fireman1";
			// With needToHelpCount 4, waterId 1 gives fireman1, 2 and 3 give fireman2, and 4 gives
			// fireman3. A value of 0 or above 4 falls back to fireman1.
			if (waterId >= 2 && waterId <= needToHelpCount - 1) {
				frameName = "fireman2";
			} else if (waterId == needToHelpCount) {
				frameName = "fireman3";
			} else {
				frameName = "fireman1";
			}
			GameUtility.changeTK2dSpriteImage (firemanRoleObj, frameName);
		}
	}
	
	public void FiremanHasRecusedOne ()
	{
		// currentNeedToHelpIdx starts at 1. With 3 rounds, the first two calls build the next
		// buttons and the third call ends the game. CreateItemButtons reads currentPacksGroup, so
		// LoadNextPacksGroup must have advanced the group before this call.
		currentNeedToHelpIdx++;
		if (currentNeedToHelpIdx <= needToHelpCount) {
			CreateItemButtons ();
			ShowGuideToFireFighting ();		
		} else {
			SayEndGame ();
		}	
	}
	
	public void FlashLighting (){
		GameObject flashLight = GameObject.Find("FlashLight");
		// Plays the FlashLightForC4 clip on the FlashLight object's tk2d animator.
		flashLight.GetComponent<tk2dSpriteAnimator>().Play("FlashLightForC4");
	}
	
	
	#endregion
	
	//For F2 Car Show Plane Go In 
	void PlaneGoIn(){
		// Only x is tweened, linearly over 5 seconds. When it finishes, iTween calls
		// PlaneGoInComplete by name on this object.
		guiderSoundContrl.PlaySound("planeTakeOff");
		GameObject plane = GameObject.Find("Plane");
		Transform planeStopPoint = GameObject.Find("PlaneStopPoint").transform;
		iTween.MoveTo(plane,iTween.Hash("x",planeStopPoint.position.x,"time",5f,
			"loop","none","easeType","linear","OnComplete","PlaneGoInComplete","onCompleteTarget",this.gameObject));
	}
	
	void PlaneGoInComplete(){
		GameObject planeMaster = GameObject.Find("PlaneMaster");
		planeMaster.GetComponent<tk2dSpriteAnimator>().Play("PlaneMasterForE4");
		planeMaster.GetComponent<FadeChangeControl>().FadeIn();
		// SayEndGame runs 1 second after the plane master fades in, and at level 504 takes the
		// branch with the captain sounds and award.
		Invoke("SayEndGame",1f);
	}
	 
}
