/*
 * Runs a bus ride. CarGo starts or resumes the bus, and timed spawn chains send houses past on
 * both sides; each left spawn counts as one unit of distance. When that count reaches the next
 * entry of busStationDistion, a station spawns instead and the bus stops there. At most stops a
 * waiting customer must be tapped to board; at the fourth stop a seated customer must be tapped to
 * get off. Either tap re-enables the go button. After seven boardings the scene loads BD_A3. When
 * the scene is re-entered with isReadyToTerminal set, the seats are prefilled, a terminal replaces
 * the next station, and the ride ends at the map.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
public class BD_A2_SceneControl : MonoBehaviour {
	public AudioClip gameStartSound1;
	public AudioClip engineeBeginSound;
	public AudioClip engineeRunningSound;
	public AudioClip takeOnSound;
	public AudioClip openDoorSound;
	public AudioClip busRunningSound;
	public AudioClip busNeedMoveSound;
	public AudioClip customer_takeOnSound;
	public AudioClip customer_takeOffSound;
	public GameObject[] houseObjects;
	public GameObject[] trees;
	public GameObject[] customer_seats;
	public Transform refPoints_beginL;
	public Transform refPoints_endL;
	public Transform refPoints_beginR;
	public Transform refPoints_endR;
	public Transform refPoints_BusTerminalBegin;
	public Transform refPoints_BusTerminalEnd;
	public List<Sprite> spritehouseObjects;
	public List<Sprite> spriteCustomerIcons;
	public List<GameObject> waitCustomers;
	public GameObject driverRoom;
	public GameObject steering;
	public GameObject busStationPrefab;
	public GameObject seatIconPrefab;
	public GameObject customerSeatIconRoot;
	public GameObject btnGoTipPrefab;
	public GameObject btnGo;
	public GameObject busTerminalPrefab;
	public Animator roadLine;
	public GameObject awardObject;
	public GameObject awardShowMan;
	public GameObject indicator1;
	public GameObject indicator2;
	public AudioSource busRunningAudioSource;
	
	/// <summary>
	/// Overwritten in Start from BD_GlobalVariable. customerNames[currentCustomerId] is the next
	/// customer to board, and the last entry is the customer who gets off.
	/// </summary>
	private string[] customerNames = {"1","2","3","4","5","6","7"};
	/// <summary>
	/// Counts of left spawns at which a station appears, indexed by currentBusStationId. For
	/// example, the first station replaces the 3rd left spawn and the second replaces the 5th.
	/// </summary>
	private int[] busStationDistion = {3,5,7,9,11,13,15,18,21};
	/// <summary>
	/// Separates the first go press, which starts the engine, the shake and the steering sway, from
	/// later presses that resume paused tweens.
	/// </summary>
	private bool carHasMove = false;
	/// <summary>
	/// Set in CustomerNeedTakeOff and left out of the names copied in GoToBD_A3.
	/// </summary>
	private string takeOffCustomerId = string.Empty;
	private GameObject currentNeedTakeOnBusCustomer;
	private GameObject needTakeOffCustomerSeatIcon;
	private GameObject currentBusStationObject;
	private GameObject btnGoTip;
	private AudioSource myAudioSource;
	public enum CarState{
		Going,
		Stop,
	}
	public enum BusCustomerMode{
		TakeOff,
		TakeOn,
		Both,
	}
	public CarState carState = CarState.Stop;
	public BusCustomerMode busCustomerMode = BusCustomerMode.TakeOn;
	/// <summary>
	/// Index of the next customer to board; CustomerTakeOnBus advances it, and CarGo leaves for
	/// BD_A3 when it equals 7.
	/// </summary>
	public int currentCustomerId = 0;
	/// <summary>
	/// Counts spawned stations; it indexes busStationDistion and drives BusSelectCustomerMode.
	/// </summary>
	public int currentBusStationId = 0;
	/// <summary>
	/// Counts left-side spawns and is compared with busStationDistion.
	/// </summary>
	public int currentBStationDistionId = 0;
	public int currentExistCustomerCount = 0;
	float beginSpeed = 1;
	/// <summary>
	/// needSpeed over standerSpeed sets every scroll duration as 4f-(4f*needSpeed/standerSpeed-4f).
	/// With both at 38 this gives 4 seconds; a needSpeed of 57 would give 4-(6-4)=2 seconds.
	/// </summary>
	float needSpeed = 38;
	float minSpeed = 5;
	float maxSpeed = 12;
	float standerSpeed = 38;
	// Use this for initialization
	void Start () {

		GlobalVariable.LevelInitSettingData();
		customerNames = BD_GlobalVariable.GetBusInCustomerArray() ;
		GameUtility.PrintStringArray(customerNames);
		
		Debug.Log ("==== customerArrayId: "+BD_GlobalVariable.customerArrayId+" ==== ");
		
		myAudioSource = this.GetComponent<AudioSource>();
		myAudioSource.spatialBlend = 0f;
		roadLine.enabled = false;
		// Coming back from BD_A3 with isReadyToTerminal set, the bus starts moving at once.
		// Otherwise a pulsing tip marks the go button and the start sound plays after one second.
		if(BD_GlobalVariable.isReadyToTerminal){
			BusGoToTerminalAction();
		}else{
			btnGoTip = Instantiate(btnGoTipPrefab,btnGo.transform.position,transform.rotation)as GameObject;
			btnGoTip.GetComponent<ObjectScaleInOutControl>().ScaleInOut();
			
			Invoke("SoundBegin1",1f);
		}
	}
	void SoundBegin1(){
		SoundManager.PlaySFX(myAudioSource,gameStartSound1,false,0,float.MaxValue,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
	}

	void BusGoToTerminalAction(){
		if(BD_GlobalVariable.isReadyToTerminal){
			// Seats are filled in order from customerForA3, so that array needs at least as many
			// entries as customer_seats.
			string[] tempResultCutomers = BD_GlobalVariable.customerForA3;
			int seatIndex = 0;
			foreach(GameObject seat in customer_seats){
				GameObject spriteGO = seat.transform.GetChild(0).gameObject;
				GameUtility.ChangeSpriteImage(spriteGO,spriteCustomerIcons,"persone0"+tempResultCutomers[seatIndex]);
				// A fade time of zero makes the prefilled icons appear at once.
				spriteGO.GetComponent<FadeChangeControlForSprite>().fadeInTime = 0;
				spriteGO.GetComponent<FadeChangeControlForSprite>().FadeIn();
				seatIndex++;
			}


			roadLine.enabled = true;
			// With carHasMove true, the next CarGo is treated as a resume, not a first start.
			carHasMove = true;
			carState = CarState.Going;
			Invoke("CreateLeftHouse",1f);
			Invoke("CreateRightHouse",1f);
			// A duration of 0 snaps both gauges to their running angles instead of animating them.
			IndicatorRoration(indicator1,-40f,0f);
			IndicatorRoration(indicator2,-47f,0f);
		}

	}

	/// <summary>
	/// Runs one second after the first go: starts both house spawn chains, the endless cabin shake
	/// and steering sway, and picks the mode for the first station.
	/// </summary>
	void CarFisrtGo(){
		Invoke("CreateLeftHouse",1f);
		Invoke("CreateRightHouse",1f);
		roadLine.enabled = true;

		DriverRoomShake();
		SteeringRoration();
		BusSelectCustomerMode();
	
	}

	void PlayBusRunningEngineeSound(){
		SoundManager.PlaySFX(busRunningAudioSource,busRunningSound,true,0,0.25f,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
	}

	void IndicatorRoration(GameObject indicator,float angel,float time){
		TweenParms tweenParameters = new TweenParms();
		// The true flag makes the angle relative, so each call turns the needle by angel from
		// wherever it currently is.
		tweenParameters.Prop("localRotation",new Vector3(0,0,angel),true);
		tweenParameters.Ease(EaseType.EaseOutBack);
		tweenParameters.Loops(1,LoopType.Yoyo);
		tweenParameters.Delay(0f);
		HOTween.To(indicator.transform,time,tweenParameters);
	}
	void IndicatorRorationStop(){
		TweenParms tweenParameters = new TweenParms();
		// This relative +47 turn undoes the -47 applied to indicator2 when the bus moves.
		tweenParameters.Prop("localRotation",new Vector3(0,0,47),true);
		tweenParameters.Ease(EaseType.Linear);
		tweenParameters.Loops(1,LoopType.Yoyo);
		tweenParameters.Delay(0f);
		HOTween.To(indicator2.transform,0.2f,tweenParameters);
	}
	//The first time clicked,car ready to go
	void CarGo(){

		if(!carHasMove){
			if(carState == CarState.Stop){
				carState = CarState.Going;
				carHasMove = true;
				Destroy(btnGoTip);
				IndicatorRoration(indicator1,-40f,0.5f);
				IndicatorRoration(indicator2,-47f,1.3f);
				SoundManager.PlaySFX(busRunningAudioSource,engineeBeginSound,false,0,float.MaxValue,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
				// Starts the looping running sound only after the engine-start clip has finished.
				Invoke("PlayBusRunningEngineeSound",engineeBeginSound.length);
				Invoke("CarFisrtGo",1f);
			
			}
		}else{
			if(carState == CarState.Stop){
				carState = CarState.Going;
				roadLine.enabled = true;
				Invoke("CreateLeftHouse",1f);
				Invoke("CreateRightHouse",1f);
				// Plays forward all tweens paused by HOTween.Pause in CarStop, including houses in
				// flight, the cabin shake and the steering sway.
				HOTween.PlayForward();
				IndicatorRoration(indicator2,-47f,1.3f);
				BusSelectCustomerMode();
				Destroy(btnGoTip);
				// After seven boardings, BD_A3 loads two seconds later while the new spawn chains
				// keep running.
				if(currentCustomerId == 7){
					Invoke("GoToBD_A3",2);
				}
			}
		}

	}
	void GoToBD_A3(){
		int keptCount = 0;
		// Copies the names except the last one and except takeOffCustomerId, packing them from
		// index 0. For example, names 1..7 with 7 taken off give 1..6.
		for(int i =0;i<customerNames.Length-1;i++){
			if(customerNames[i]!=takeOffCustomerId){
				BD_GlobalVariable.customerForA3[keptCount] =customerNames[i];
				print("customerForA3 : "+customerNames[i]);
				keptCount++;

			}
		}
		// Removes the banner ad, if one exists, before changing scene.
		AdsBannerControl_Android adsBannerControl = FindObjectOfType<AdsBannerControl_Android>();
		if(adsBannerControl)adsBannerControl.DestroyNormalAd();
		GameUtility.GoToSceneName("BD_A3",true);
	}
	void CarStop(){
		if(carState == CarState.Going){
			carState = CarState.Stop;
			// Freezes every running tween, so houses, the station, the shake and the sway stop in
			// place.
			HOTween.Pause();
			// Cancels every pending Invoke on this component, which breaks both spawn chains until
			// CarGo schedules them again. The go button's collider is then disabled until a
			// customer boards or gets off.
			CancelInvoke();
			IndicatorRorationStop();
			roadLine.enabled = false;
			(btnGo.GetComponent<BoxCollider>()).enabled = false;

		}
	}
	void DriverRoomShake(){
		TweenParms tweenParameters = new TweenParms();
		// Loops(-1) with Yoyo repeats forever, bobbing the cabin by a relative offset of 0.02 and
		// 0.03 units.
		tweenParameters.Prop("position",new Vector3(0.02f,0.03f,0f),true);
		tweenParameters.Ease(EaseType.Linear);
		tweenParameters.Loops(-1,LoopType.Yoyo);
		HOTween.To(driverRoom.transform,1f,tweenParameters);
	}

	void SteeringRoration(){
		TweenParms tweenParameters = new TweenParms();
		// Sways the steering wheel back and forth by a relative 10 degrees, endlessly.
		tweenParameters.Prop("rotation",new Vector3(0,0,-10f),true);
		tweenParameters.Ease(EaseType.Linear);
		tweenParameters.Loops(-1,LoopType.Yoyo);
		HOTween.To(steering.transform,2f,tweenParameters);
	}
	
	void CreateLeftHouse(){
		// Each left spawn counts as one unit of distance.
		currentBStationDistionId++;
		float fadeInTime = 0;
		Vector3 positionTemp = refPoints_beginL.transform.position;
		GameObject houseClone = null;

		// For example, on the third spawn with currentBusStationId 0, busStationDistion[0] is 3,
		// so a station or terminal spawns instead of a house and the station id moves on.
		if(currentBStationDistionId==busStationDistion[currentBusStationId]){

			currentBusStationId++;
			if(BD_GlobalVariable.isReadyToTerminal){
				positionTemp = refPoints_BusTerminalBegin.transform.position;
				houseClone = Instantiate(busTerminalPrefab,positionTemp,transform.rotation)as GameObject;
				houseClone.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
				currentBusStationObject = houseClone;
				BD_A2_BusTerminal busTerminal = houseClone.GetComponent<BD_A2_BusTerminal>();
				busTerminal.endPosition = refPoints_BusTerminalEnd.transform.position;
				fadeInTime = houseClone.GetComponent<FadeChangeControlForSprite>().fadeInTime;
				busTerminal.moveDelayTime = fadeInTime;
				busTerminal.scaleDelayTime = fadeInTime;
				busTerminal.moveTime = 4f-(4f*needSpeed/standerSpeed-4f);
				busTerminal.scaleTime = 4f-(4f*needSpeed/standerSpeed-4f);

				// The terminal stops the bus after 2.5 seconds, hides the road lines and ends the
				// right chain. No CreateLeftHouse is rescheduled.
				Invoke("BusStopTerminal",2.5f);
				roadLine.gameObject.SetActive(false);
				CancelInvoke("CreateRightHouse");
			}else{
				houseClone = Instantiate(busStationPrefab,positionTemp,transform.rotation)as GameObject;
				houseClone.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
				currentBusStationObject = houseClone;
				BD_A2_BusStation busStation = houseClone.GetComponent<BD_A2_BusStation>();
				busStation.endPosition =refPoints_endL.transform.position;
				fadeInTime = houseClone.GetComponent<FadeChangeControlForSprite>().fadeInTime;
				busStation.moveDelayTime = fadeInTime;
				busStation.scaleDelayTime = fadeInTime;
				busStation.moveTime = 4f-(4f*needSpeed/standerSpeed-4f);
				busStation.scaleTime = 4f-(4f*needSpeed/standerSpeed-4f);
				// The waiting customer is placed at the station before it scrolls in, so
				// BusStopStation can animate it on arrival.
				if(busCustomerMode == BusCustomerMode.TakeOn||busCustomerMode == BusCustomerMode.Both){
					
					BusCustomerTakeOnMode(houseClone);
				}
				
				// The bus stops 0.6 s after the station's fade-in delay. No CreateLeftHouse is
				// rescheduled, so the left chain restarts only when CarGo runs.
				Invoke("BusStopStation",fadeInTime+0.6f);
			}

		}else{
			houseClone = Instantiate(houseObjects[0],positionTemp,transform.rotation)as GameObject;
			// Picks a random house sprite; Random.Range with int bounds excludes Count.
			int rnd = Random.Range(0,spritehouseObjects.Count);
			SpriteRenderer houseSpriteRenderer = houseClone.GetComponent<SpriteRenderer>();
			houseSpriteRenderer.sprite = spritehouseObjects[rnd];
			houseClone.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
			BD_A2_House house = houseClone.GetComponent<BD_A2_House>();
			house.endPosition = refPoints_endL.transform.position;
			fadeInTime = houseClone.GetComponent<FadeChangeControlForSprite>().fadeInTime;
			house.moveDelayTime = fadeInTime;
			house.scaleDelayTime = fadeInTime;
			house.moveTime = 4f-(4f*needSpeed/standerSpeed-4f);
			house.scaleTime = 4f-(4f*needSpeed/standerSpeed-4f);
			// Each ordinary house schedules the next one, forming the chain that CancelInvoke in
			// CarStop breaks.
			Invoke("CreateLeftHouse",fadeInTime+1f);

		}

	}
	void BusStopStation(){
		CarStop();
		// A take-on stop pulses the waiting customer placed by BusCustomerTakeOnMode; a take-off
		// stop marks the seated customer instead.
		if(busCustomerMode == BusCustomerMode.Both||busCustomerMode == BusCustomerMode.TakeOn){
			currentNeedTakeOnBusCustomer.GetComponent<ObjectScaleInOutControl>().delayTime = 0.4f;
			currentNeedTakeOnBusCustomer.GetComponent<ObjectScaleInOutControl>().ScaleInOut();
			SoundManager.PlaySFX(myAudioSource,customer_takeOnSound,false,0,float.MaxValue,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
			SoundManager.PlaySFX(takeOnSound);
		}else{
			CustomerNeedTakeOff();
			SoundManager.PlaySFX(takeOnSound);
		}
	}
	void BusStopTerminal(){
		CarStop();
		// Ends the terminal ride half a second after the bus stops.
		Invoke("GoToMap",0.5f);
	}
	void GoToMap(){
		awardObject.SetActive(true);
		awardShowMan.SetActive(true);
		BD_GlobalVariable.isReadyToTerminal = false;
		// Advances to the next customer set for the following ride, wrapping after 5; for example,
		// 5 becomes 6 and then 1.
		BD_GlobalVariable.customerArrayId++;
		if(BD_GlobalVariable.customerArrayId>5){
			BD_GlobalVariable.customerArrayId = 1;
		}
		FindObjectOfType<SayEncourageForEndGame>().ReadyToScene("BD_Map");
	}
	void CreateRightHouse(){
		GameObject houseClone = Instantiate(houseObjects[0],refPoints_beginR.transform.position,transform.rotation)as GameObject;
		int rnd = Random.Range(0,spritehouseObjects.Count);
		SpriteRenderer houseSpriteRenderer = houseClone.GetComponent<SpriteRenderer>();
		houseSpriteRenderer.sprite = spritehouseObjects[rnd];
		// flipX mirrors the same house sprites for the right side.
		houseSpriteRenderer.flipX = true;
		BD_A2_House house = houseClone.GetComponent<BD_A2_House>();
		house.endPosition = refPoints_endR.transform.position;
		float fadeInTime = houseClone.GetComponent<FadeChangeControlForSprite>().fadeInTime;
		house.moveDelayTime = fadeInTime;
		house.scaleDelayTime = fadeInTime;
		house.moveTime = 4f-(4f*needSpeed/standerSpeed-4f);
		house.scaleTime = 4f-(4f*needSpeed/standerSpeed-4f);
		// Reschedules itself, like the left chain, until CarStop cancels it.
		Invoke("CreateRightHouse",fadeInTime+1f);
	}
	// Customer's head call for taking off the bus.
	void CustomerNeedTakeOff(){
		Debug.Log("CustomerNeedTakeOff");
		foreach(GameObject seat in customer_seats){
			// Seat names carry the BD_A2_Waiter prefix; stripping it leaves the bare name to
			// compare with the last entry of customerNames.
			string seatName = (seat.GetComponent<BD_A2_SeatIcon>().customerNameInSeat).Replace("BD_A2_Waiter",string.Empty);
			if(seatName == customerNames[customerNames.Length-1]){
				takeOffCustomerId = customerNames[customerNames.Length-1];
					// If several seats match, the last one is kept.
					needTakeOffCustomerSeatIcon =seat;
			}
		}
		Debug.Log("needTakeOffCustomerSeat:"+needTakeOffCustomerSeatIcon);
		needTakeOffCustomerSeatIcon.GetComponent<ObjectScaleInOutControl>().ScaleInOut();
		// Activates the seat icon's second child as the take-off mark.
		needTakeOffCustomerSeatIcon.transform.GetChild(1).gameObject.SetActive(true);
		SoundManager.PlaySFX(myAudioSource,customer_takeOffSound,false,0,float.MaxValue,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
	}
	//the customer took off the bus.
	public void CustomerTakeOffBus(int iconId,string customerNameInSeat){
		// Taps on any seat other than the one marked in CustomerNeedTakeOff are ignored. Icon ids
		// are 1-based, matching names such as BD_A2_SeatIcon1.
		if(needTakeOffCustomerSeatIcon.name == "BD_A2_SeatIcon"+iconId){
			Debug.Log("CustomerTakeOffBus");
			GameObject waitCustomerObject = waitCustomers.Find (obj => obj.name==customerNameInSeat);
			if(waitCustomerObject){
				// The leaving customer is copied onto the station and parented to it, so it
				// scrolls away with it; its collider is switched off so it cannot be tapped.
				GameObject waitCustomerClone = Instantiate(waitCustomerObject,currentBusStationObject.transform.GetChild(0).transform.position,transform.rotation) as GameObject;
				waitCustomerClone.transform.parent = currentBusStationObject.transform;
				(waitCustomerClone.GetComponent<BoxCollider>()).enabled =false;
			}
			Vector3 tempposition = needTakeOffCustomerSeatIcon.transform.position;
			Destroy(needTakeOffCustomerSeatIcon);
			// The tapped seat is replaced by an empty icon with the same name and slot, so
			// ShowTakeOn_CustomerIcon can fill it later.
			GameObject seatClone = Instantiate(seatIconPrefab,tempposition,transform.rotation) as GameObject;
			seatClone.transform.parent = customerSeatIconRoot.transform;
			seatClone.name = "BD_A2_SeatIcon"+iconId;
			// Keeps customer_seats pointing at the live object instead of the destroyed one.
			customer_seats[iconId-1]=seatClone;

			// Re-arms the go button: the tip pulses, the prompt sound plays and the collider is
			// enabled again.
			btnGoTip = Instantiate(btnGoTipPrefab,btnGo.transform.position,transform.rotation)as GameObject;
			btnGoTip.GetComponent<ObjectScaleInOutControl>().ScaleInOut();
			SoundManager.PlaySFX(myAudioSource,busNeedMoveSound,false,0,float.MaxValue,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);
			(btnGo.GetComponent<BoxCollider>()).enabled = true;
			SoundManager.PlaySFX(openDoorSound);
		}

	}
	//the customer took up the bus.
	public void CustomerTakeOnBus(){
		currentExistCustomerCount++;
		(currentNeedTakeOnBusCustomer.GetComponent<BoxCollider>()).enabled = false;
		// The icon is filled from customerNames[currentCustomerId] before the id advances.
		ShowTakeOn_CustomerIcon();
		currentCustomerId++;
		btnGoTip = Instantiate(btnGoTipPrefab,btnGo.transform.position,transform.rotation)as GameObject;
		btnGoTip.GetComponent<ObjectScaleInOutControl>().ScaleInOut();
		SoundManager.PlaySFX(myAudioSource,busNeedMoveSound,false,0,float.MaxValue,float.MaxValue,null,SoundDuckingSetting.DoNotDuck,0,1);

		// Clamps the id at the array length, for example 7 with seven names.
		if(currentCustomerId>customerNames.Length)
		{
			currentCustomerId = customerNames.Length;
		}
		(btnGo.GetComponent<BoxCollider>()).enabled = true;
		SoundManager.PlaySFX(openDoorSound);
	}
	//show the take on customer.
	void ShowTakeOn_CustomerIcon(){
		foreach(GameObject seat in customer_seats){
			GameObject spriteGO = seat.transform.GetChild(0).gameObject;
			Sprite spriteOri =spriteGO.GetComponent<SpriteRenderer>().sprite;
			// The first seat with no sprite gets the boarding customer; if every seat is taken,
			// nothing changes.
			if(spriteOri==null){
	
				GameUtility.ChangeSpriteImage(spriteGO,spriteCustomerIcons,"persone0"+customerNames[currentCustomerId]);
				spriteGO.GetComponent<FadeChangeControlForSprite>().FadeIn();
				// Stores the prefixed name so CustomerTakeOffBus can find the matching
				// waiting-customer prefab.
				seat.GetComponent<BD_A2_SeatIcon>().customerNameInSeat = "BD_A2_Waiter"+customerNames[currentCustomerId];
				break;
			}
		}
	}
	//Custom the take off or take on or both mode.
	void BusSelectCustomerMode(){
		print ("BusSelectCustomerMode");
		// The first three stations (ids 0–2) and every station after the fourth are take-on; only
		// id 3, the fourth station, is take-off. Both is never chosen here.
		if(currentBusStationId<3){
			busCustomerMode = BusCustomerMode.TakeOn;
			print ("BusSelectCustomerMode1");
		}else if(currentBusStationId ==3){
			print ("BusSelectCustomerMode2");
			busCustomerMode = BusCustomerMode.TakeOff;
		}else{
			print ("BusSelectCustomerMode3");
			busCustomerMode = BusCustomerMode.TakeOn;
		}
	}
	//Initialize take on customer
	void BusCustomerTakeOnMode(GameObject busStation){
		print ("customerName:"+customerNames[currentCustomerId]);
		// Looks for the prefab named BD_A2_Waiter plus the next customer's name. If none matches,
		// currentNeedTakeOnBusCustomer keeps its previous value.
		GameObject waitCustomerObject = waitCustomers.Find (obj => obj.name=="BD_A2_Waiter"+customerNames[currentCustomerId]);
		if(waitCustomerObject){
			// Child 0 of the station marks where the customer stands; the copy is parented so it
			// scrolls with the station.
			GameObject waitCustomerClone = Instantiate(waitCustomerObject,busStation.transform.GetChild(0).gameObject.transform.position,transform.rotation) as GameObject;
			waitCustomerClone.transform.parent = busStation.transform;
			waitCustomerClone.transform.localScale = new Vector3(1,1,1);
			currentNeedTakeOnBusCustomer = waitCustomerClone;
		}
	}
	//Initialize take off customer
	void BusCustomerTakeOffMode(){
		print ("BusCustomerTakeOffMode");

	}
	void BackToMap(){
		// Same reset and customer-set advance as GoToMap, but this loads BD_Map directly after
		// removing the banner ad.
		BD_GlobalVariable.isReadyToTerminal = false;
		BD_GlobalVariable.customerArrayId++;
		if(BD_GlobalVariable.customerArrayId>5){
			BD_GlobalVariable.customerArrayId = 1;
		}
		AdsBannerControl_Android adsBannerControl = FindObjectOfType<AdsBannerControl_Android>();
		if(adsBannerControl)adsBannerControl.DestroyNormalAd();
		GameUtility.GoToSceneName("BD_Map",true);
	}

}
