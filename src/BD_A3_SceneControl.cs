/*
 * Runs the A3 bus round. The last id in BD_GlobalVariable.customerForA3 picks a layout. The
 * shuffled passengers are seated on the left and right seat objects, and the passenger who must be
 * tapped is recorded. The bus room sways without end, houses stream past on both sides, and a
 * chain of Invoke calls plays the intro clips. Taps arrive through ClickCustomer, which swaps or
 * turns sprites on the right passenger and then calls GameEnd. Passengers are found again only by
 * the name customer plus id given during layout.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;

public class BD_A3_SceneControl : MonoBehaviour {

	public GameObject[] houseObjects;
	public GameObject[] seatLeftObjects;
	public GameObject[] seatRightObjects;
	public Transform refPoints_beginL;
	public Transform refPoints_endL;
	public Transform refPoints_beginR;
	public Transform refPoints_endR;

	public List<Sprite> spritehouseObjects;
	public List<Sprite> spriteCustomers;
	private float beginSpeed = 1f;
	/// <summary>
	/// needSpeed divided by standerSpeed scales house travel time in CreateLeftHouse and
	/// CreateRightHouse; at 38 and 38 the ratio is 1.
	/// </summary>
	private float needSpeed = 38;
	private float minSpeed = 5;
	private float maxSpeed = 12;
	private float standerSpeed = 38;
	public GameObject busRoom;
	public GameObject customerPrefab;
	/// <summary>
	/// Overwritten in Start by the shuffled result, so seats are filled in shuffled order.
	/// </summary>
	string[] customerNames = new string[7];
	/// <summary>
	/// Id of the passenger the player must tap. It is set during layout and compared as a string in
	/// ClickCustomer.
	/// </summary>
	private string needClickCustomerId = string.Empty;
	/// <summary>
	/// Last entry of the unshuffled customerForA3. It chooses the layout, the prompt clip and the
	/// ending.
	/// </summary>
	string lastCustomerId = string.Empty;

	public GameObject awardObject;

	public AudioClip gameStartSound1;
	public AudioClip selectSound1;
	public AudioClip selectSound2;
	/// <summary>
	/// Prompt chosen in Start: selectSound1 for the 5/6 layout and selectSound2 otherwise.
	/// SoundBegin2 and ReplaySpeakSound both play it.
	/// </summary>
	private AudioClip selectSound;

	public AudioClip preSpeakerSound;
	public AudioClip rightSound;
	public AudioClip wrongSound;
	public AudioClip goodBoySound;
	public AudioClip thankYouSound;
	/// <summary>
	/// Set on the first correct tap so the ending runs once. Every later tap plays the wrong sound.
	/// </summary>
	private bool isRight; 

	private AudioSource myAudioSource;


	void Start () {
		GlobalVariable.LevelInitSettingData ();
		myAudioSource = GetComponent<AudioSource>(); 
		// A spatialBlend of 0 plays these clips as 2D sound, ignoring where the source sits.
		myAudioSource.spatialBlend = 0f;
		customerNames = GameUtility.RandomSort (BD_GlobalVariable.customerForA3);



		BusRoomShake ();

		// selectSound is assigned further down in this same Start, so it is already set when the
		// delayed chain reaches SoundBegin2.
		Invoke ("PlayPreSound", 1f);
		//四选二
		lastCustomerId = BD_GlobalVariable.customerForA3 [BD_GlobalVariable.customerForA3.Length-1];
		Debug.Log ("==== lastCustomerId:" + lastCustomerId);
		// Example: an array ending in "6" runs InitData1(6) with selectSound1, and one ending in
		// "2" runs InitData2(2) with selectSound2. int.Parse throws if the id is not numeric.
		if (lastCustomerId == "5" || lastCustomerId == "6") {
			InitData1 (int.Parse (lastCustomerId));
			selectSound = selectSound1;
		} else {
			InitData2 (int.Parse (lastCustomerId));
			selectSound = selectSound2;
		}

		// Both house streams begin after one second and then reschedule themselves.
		Invoke ("CreateLeftHouse", 1f);
		Invoke ("CreateRightHouse", 1f);
	}

	void PlayPreSound()
	{				
		SoundManager.PlaySFX(myAudioSource, preSpeakerSound, false, 0f, float.MaxValue, float.MaxValue);
		// Each clip schedules the next after its own length, so the pre-speaker clip, the start
		// clip and the prompt play back to back.
		Invoke ("SoundBegin1", preSpeakerSound.length);
	}

	void SoundBegin1()
	{				
		SoundManager.PlaySFX(myAudioSource, gameStartSound1, false, 0f, float.MaxValue, float.MaxValue);
		Invoke ("SoundBegin2", gameStartSound1.length);
	}

	void SoundBegin2()
	{				
		// ReplaySpeakSound below plays this same prompt again on demand.
		SoundManager.PlaySFX(myAudioSource, selectSound, false, 0f, float.MaxValue, float.MaxValue);
	}

	void ReplaySpeakSound()
	{						
		SoundManager.PlaySFX(myAudioSource, selectSound, false, 0f, float.MaxValue, float.MaxValue);
	}
	#region INit room Data
	/// <summary>
	/// 四选二
	/// </summary>
	/// <param name="customerNameId">Customer name identifier.</param>
	void InitData1(int customerNameId)
	{


		//背对着的,放左下角
		if(customerNameId == 6)
		{
			// The standing passenger goes at child 1 of seat 0: passenger 6 on the left, otherwise
			// passenger 5 on the right. Seat 0 on that same side later gets a seated passenger,
			// and that seated one becomes needClickCustomerId.
			Vector3 posPersionL = seatLeftObjects[0].transform.GetChild(1).position;
			ArrangeStand(posPersionL, customerNameId.ToString(), seatLeftObjects[0]);
		}else                                                             //背对着的,放右下角
		{
			Vector3 posPersionR = seatRightObjects[0].transform.GetChild(1).position;
			ArrangeStand(posPersionR, customerNameId.ToString(), seatRightObjects[0]);
		}


		// 排列左边的客人
		int customerCounterL = 0; //一个计数器,用于左边安排客人数量限制
		// Walks the shuffled names and puts each matching id in the next left seat, so seat 0 goes
		// to the first match. Example: with id 6 and shuffled order 7,3,2,…, 7 takes left seat 0
		// and becomes the one to tap, and 2 takes seat 1.
		foreach (string customer in customerNames) {  //从set里面遍历每个值：1，2
			if (customerNameId == 6) {
				if(customer == "2" ||  customer == "7")
				{
					//左边座位1 , 1 号位置 都不激活
					seatLeftObjects [customerCounterL].transform.GetChild (0).gameObject.SetActive (false);
					// The childCount check keeps GetChild(1) in range for seats with only one
					// child. Child 0's position is still readable after it is hidden.
					if(seatLeftObjects [customerCounterL].transform.childCount > 1)
					{
						seatLeftObjects [customerCounterL].transform.GetChild (1).gameObject.SetActive (false);
					}
					Vector3 pos = seatLeftObjects [customerCounterL].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatLeftObjects [customerCounterL]);
					if (customerCounterL == 0) {
						needClickCustomerId = customer;
					}
					customerCounterL++;
				}

			} else {
				// With 5 standing, passenger 6 sits on the left instead.
				if(customer == "2" ||  customer == "6" || customer == "7")
				{
					//左边座位1 , 1 号位置 都不激活
					seatLeftObjects [customerCounterL].transform.GetChild (0).gameObject.SetActive (false);
					if(seatLeftObjects [customerCounterL].transform.childCount > 1)
					{
						seatLeftObjects [customerCounterL].transform.GetChild (1).gameObject.SetActive (false);
					}
					Vector3 pos = seatLeftObjects [customerCounterL].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatLeftObjects [customerCounterL]);
					customerCounterL++;
				}
			}
		}

		// 排列右边的客人
		int customerCounterR = 0;  //一个计数器,用于右边安排客人数量限制
		foreach (string customer in customerNames) {  //从set里面遍历每个值：1，2
			if (customerNameId == 6) {
				// With 6 standing on the left, passenger 5 joins the right-hand seated group.
				if(customer == "1" ||  customer == "3" || customer == "4" || customer == "5")
				{
					//右边座位1 , 1 号位置 都不激活
					seatRightObjects [customerCounterR].transform.GetChild (0).gameObject.SetActive (false);
					if(seatRightObjects [customerCounterR].transform.childCount > 1)
					{
						seatRightObjects [customerCounterR].transform.GetChild (1).gameObject.SetActive (false);
					}
					Vector3 pos = seatRightObjects [customerCounterR].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatRightObjects [customerCounterR]);		
					customerCounterR++;
				}
			} else {
				// Here 5 stands on the right, so the passenger placed at right seat 0 beside it is
				// the one to tap.
				if(customer == "1" ||  customer == "3" || customer == "4" )
				{
					//右边座位1 , 1 号位置 都不激活
					seatRightObjects [customerCounterR].transform.GetChild (0).gameObject.SetActive (false);
					if(seatRightObjects [customerCounterR].transform.childCount > 1)
					{
						seatRightObjects [customerCounterR].transform.GetChild (1).gameObject.SetActive (false);
					}
					Vector3 pos = seatRightObjects [customerCounterR].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatRightObjects [customerCounterR]);
					if (customerCounterR == 0) {
						needClickCustomerId = customer;
					}
					customerCounterR++;
				}
			}
		}
	}
	void InitData2(int customerNameId)
	{
		//背对着的,放左下角 
		if(customerNameId == 2)
		{
			// Puts the passenger with the -a sprite at child 0 of seat 0: passenger 2 on the left
			// and any other id on the right. needClickCustomerId then equals lastCustomerId.
			Vector3 posPersionL = seatLeftObjects[0].transform.GetChild(0).position;
			ArrangeWrongSeat(posPersionL, customerNameId.ToString(), seatLeftObjects[0]);	
			needClickCustomerId = customerNameId.ToString ();
		}else                                                             //背对着的,放右下角
		{
			Vector3 posPersionR = seatRightObjects[0].transform.GetChild(0).position;
			ArrangeWrongSeat(posPersionR, customerNameId.ToString(), seatRightObjects[0]);		
			needClickCustomerId = customerNameId.ToString ();
		}
			
		// Both seat-0 groups are hidden after that placement; ArrangeWrongSeat had already read
		// child 0's position and sorting order.
		seatLeftObjects [0].transform.GetChild (0).gameObject.SetActive (false);
		if (seatLeftObjects [0].transform.childCount > 1) {
			seatLeftObjects [0].transform.GetChild (1).gameObject.SetActive (false);
		}
		seatRightObjects [0].transform.GetChild(0).gameObject.SetActive(false);
		if(seatRightObjects [0].transform.childCount > 1)
		{
			seatRightObjects [0].transform.GetChild (1).gameObject.SetActive (false);
		}
		int customerCounter = 1; //一个计数器,用于左边安排客人数量限制  , 初始值是1
		// Left seating starts at seat 1 for id 2 because left seat 0 already holds that passenger.
		// Otherwise it starts at seat 0.
		if (customerNameId == 2) {
			customerCounter = 1; 
		} else {
			customerCounter = 0;
		}

		// 排列左边的客人
		foreach (string customer in customerNames) {  //从set里面遍历每个值：1，2
			if (customerNameId == 2) {
				// Passenger 2 is left out here since it already sits in left seat 0.
				if (customer == "6" || customer == "7") {
					//左边座位1 , 1 号位置 都不激活
					seatLeftObjects [customerCounter].transform.GetChild (0).gameObject.SetActive (false);
					if (seatLeftObjects [customerCounter].transform.childCount > 1) {
						seatLeftObjects [customerCounter].transform.GetChild (1).gameObject.SetActive (false);
					}
					Vector3 pos = seatLeftObjects [customerCounter].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatLeftObjects [customerCounter]);
					customerCounter++;
				}

			} else {
				if(customer == "2" ||  customer == "6" || customer == "7")
				{
					//左边座位1 , 1 号位置 都不激活
					seatLeftObjects [customerCounter].transform.GetChild (0).gameObject.SetActive (false);
					if(seatLeftObjects [customerCounter].transform.childCount > 1)
					{
						seatLeftObjects [customerCounter].transform.GetChild (1).gameObject.SetActive (false);
					}
					Vector3 pos = seatLeftObjects [customerCounter].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatLeftObjects [customerCounter]);
					customerCounter++;
				}
			}
		}



		// The right side mirrors this: right seat 0 is free only when passenger 2 took the left.
		if(customerNameId == 2)
		{
			customerCounter = 0; 
		}else
		{
			customerCounter = 1;
		}

		// 排列右边的客人
		foreach (string customer in customerNames) {  //从set里面遍历每个值：1，2
			// Passenger 1 already fills right seat 0, so it is left out. Example: id 1 with
			// shuffled order 5,2,3,… puts 5 at right seat 1 and 3 at right seat 2.
			if (customerNameId == 1) {
				if(customer == "3" ||  customer == "4" || customer == "5" )
				{
					//右边座位1 , 1 号位置 都不激活
					if(seatRightObjects [customerCounter].transform.childCount > 0)
					{
						seatRightObjects [customerCounter].transform.GetChild (0).gameObject.SetActive (false);
					}

					if(seatRightObjects [customerCounter].transform.childCount > 1)
					{
						seatRightObjects [customerCounter].transform.GetChild (1).gameObject.SetActive (false);
					}

					Vector3 pos = seatRightObjects [customerCounter].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatRightObjects [customerCounter]);		
					customerCounter++;
				}
			} else {
				if(customer == "1" ||  customer == "3" || customer == "4" || customer =="5")
				{
					Debug.Log("customer:" + customer.ToString()) ;
					//右边座位1 , 1 号位置 都不激活
					seatRightObjects [customerCounter].transform.GetChild (0).gameObject.SetActive (false);
					if(seatRightObjects [customerCounter].transform.childCount > 1)
					{
						seatRightObjects [customerCounter].transform.GetChild (1).gameObject.SetActive (false);
					}
					Vector3 pos = seatRightObjects [customerCounter].transform.GetChild (0).position;
					ArrangeSeat (pos, customer, seatRightObjects [customerCounter]);
					customerCounter++;
				}
			}
		}


	}	

	/// <summary>
	/// 坐着的人
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="customerName">Customer name.</param>
	/// <param name="seat">Seat.</param>
	void ArrangeSeat(Vector3 pos,string customerName, GameObject seat)
	{
		// The spawned passenger is parented to the seat, so it follows the seat's transform.
		GameObject persionPrefabGO  = Instantiate (customerPrefab, pos, transform.rotation) as GameObject;
		persionPrefabGO.transform.parent = seat.transform;
		BD_A3_Customer customer = persionPrefabGO.GetComponent<BD_A3_Customer> ();
		// Sprites are found by name, with -b here, -s in ArrangeStand and -a in ArrangeWrongSeat.
		// Example: passenger 3 needs a sprite named buspersone03-b.
		Sprite setSprite = spriteCustomers.Find (sp => sp.name == "buspersone0" + customerName+ "-b");
		// If no sprite matches, the object keeps the prefab's name and customerId, so neither
		// GameObject.Find nor the tap check treats it as this passenger.
		if(setSprite)
		{
			customer.InitData(setSprite);
			//客人的名字就是原来的小图片的名字
			persionPrefabGO.name = "customer" + customerName;
			//把原来预制小图片中的代表客人编号的变量赋值给大图片
			customer.customerId = int.Parse(customerName);
		}

		//给创的客人按座位的图片层级设置一下
		int sortIndex = GameUtility.GetSpriteSortingOrder(seat.transform.GetChild (0).gameObject);
		// Gives the passenger the sorting order read from the seat's child 0.
		GameUtility.SetSpriteSortingOrder (persionPrefabGO, sortIndex);


	}

	/// <summary>
	/// 站着的人
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="customerName">Customer name.</param>
	/// <param name="seat">Seat.</param>
	void ArrangeStand(Vector3 pos,string customerName, GameObject seat)
	{
		GameObject persionPrefabGO  = Instantiate (customerPrefab, pos, transform.rotation) as GameObject;
		persionPrefabGO.transform.parent = seat.transform;
		BD_A3_Customer customer = persionPrefabGO.GetComponent<BD_A3_Customer> ();
		Sprite setSprite = spriteCustomers.Find (sp => sp.name == "buspersone0" + customerName+ "-s");
		if(setSprite)
		{
			customer.InitData(setSprite);
			//客人的名字就是原来的小图片的名字
			persionPrefabGO.name = "customer" + customerName;
			//把原来预制小图片中的代表客人编号的变量赋值给大图片
			customer.customerId = int.Parse(customerName);
		}
		//给创的客人按座位的图片层级设置一下
		int sortIndex = GameUtility.GetSpriteSortingOrder(seat.transform.GetChild (1).gameObject);
		// A standing passenger takes its sorting order from child 1, so the seat must have at
		// least two children.
		GameUtility.SetSpriteSortingOrder (persionPrefabGO, sortIndex);

	}

	void ArrangeWrongSeat(Vector3 pos,string customerName, GameObject seat)
	{
		GameObject persionPrefabGO  = Instantiate (customerPrefab, pos, transform.rotation) as GameObject;
		persionPrefabGO.transform.parent = seat.transform;
		BD_A3_Customer customer = persionPrefabGO.GetComponent<BD_A3_Customer> ();
		Sprite setSprite = spriteCustomers.Find (sp => sp.name == "buspersone0" + customerName+ "-a");
		if(setSprite)
		{
			customer.InitData(setSprite);
			//客人的名字就是原来的小图片的名字
			persionPrefabGO.name = "customer" + customerName;
			//把原来预制小图片中的代表客人编号的变量赋值给大图片
			customer.customerId = int.Parse(customerName);
		}

		//给创的客人按座位的图片层级设置一下
		int sortIndex = GameUtility.GetSpriteSortingOrder(seat.transform.GetChild (0).gameObject);
		GameUtility.SetSpriteSortingOrder (persionPrefabGO, sortIndex);


	}

	#endregion
	#region Create house
	void BusRoomShake()
	{
		TweenParms tp = new TweenParms();
		//相当于 到达的时候， Vector3的单位位置， true 表示相对移动，第二个shake位置
		tp.Prop("position", new Vector3(0.02f, 0.03f, 0f),true);               //这里涉及到了一个特殊的效果 ：  俩点摇摆效果
		//相当于  匀速线性
		tp.Ease(EaseType.Linear);
		// 循环执行  -1 表示无限循环， 类型是  结果回到最初， yoyo类型动态插补  
		tp.Loops(-1, LoopType.Yoyo);

		// With relative set to true, the target is the start plus (0.02, 0.03, 0). A loop count of
		// -1 with Yoyo moves there and back each second, forever.
		HOTween.To(busRoom.transform, 1f, tp);
	}

	void CreateLeftHouse()
	{
		float delayMoveTime = 0f;
		//创建一个 起始位置和 角度和大小和整个场景一样的对象
		Vector3 poseLeftHouse = refPoints_endL.transform.position;
		GameObject houseObjInitLeft = null;
		// Houses spawn at the end reference point and travel to the begin point. Each one uses
		// houseObjects[0] with a random sprite from spritehouseObjects.
		houseObjInitLeft	= Instantiate(houseObjects[0], poseLeftHouse, transform.rotation) as GameObject;
		int houseRandomIndex = UnityEngine.Random.Range (0, spritehouseObjects.Count);
		SpriteRenderer sr = houseObjInitLeft.GetComponent<SpriteRenderer> ();
		sr.sprite = spritehouseObjects [houseRandomIndex];
		// BD_A3_House.Start replaces this scale with 3.5.
		houseObjInitLeft.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		BD_A3_House houseLeft = houseObjInitLeft.GetComponent<BD_A3_House> ();
		//条状的终点位置
		houseLeft.endPosition = refPoints_beginL.transform.position;
		// Both delays equal the fade-in time, so the house fades in where it spawned before it
		// moves and shrinks.
		delayMoveTime = houseObjInitLeft.GetComponent<FadeChangeControlForSprite> ().fadeInTime;
		houseLeft.moveDelayTime = delayMoveTime;
		houseLeft.scaleDelayTime = delayMoveTime;
		// Travel time is 4 - (4·needSpeed/standerSpeed - 4). At 38/38 that is 4 s; a needSpeed of
		// 57 gives 4 - (6 - 4) = 2 s, and 76 or more gives 0 or less.
		houseLeft.moveTime = 4f  - (4f * needSpeed / standerSpeed - 4f);
		houseLeft.scaleTime = 4f - (4f * needSpeed / standerSpeed - 4f);
		// Calls itself again every fadeInTime + 1 seconds, which keeps the stream of houses going.
		Invoke ("CreateLeftHouse", delayMoveTime + 1f);

	}

	void CreateRightHouse()
	{

		//创建一个 起始位置和 角度和大小和整个场景一样的对象
		Vector3 poseRightHouse = refPoints_endR.transform.position;
		GameObject houseObjInitRight	= Instantiate(houseObjects[0], poseRightHouse, transform.rotation) as GameObject;
		int houseRandomIndex = UnityEngine.Random.Range (0, spritehouseObjects.Count);
		SpriteRenderer sr = houseObjInitRight.GetComponent<SpriteRenderer> ();
		sr.sprite = spritehouseObjects [houseRandomIndex];
		// flipX mirrors the sprite for the right side; this side sets no 0.1 starting scale.
		sr.flipX = true;
		BD_A3_House houseRight = houseObjInitRight.GetComponent<BD_A3_House> ();
		houseRight.endPosition = refPoints_beginR.transform.position;
		float delayMoveTime = houseObjInitRight.GetComponent<FadeChangeControlForSprite> ().fadeInTime;
		houseRight.moveDelayTime = delayMoveTime;
		houseRight.scaleDelayTime = delayMoveTime;
		houseRight.moveTime = 4f - (4f * needSpeed / standerSpeed - 4f);
		houseRight.scaleTime = 4f - (4f * needSpeed / standerSpeed - 4f);
		Invoke ("CreateRightHouse", delayMoveTime + 1f);

	}
	#endregion
	/// <summary>
	/// Compares a tapped passenger with needClickCustomerId. The first correct tap sets isRight and
	/// plays rightSound; every other tap plays wrongSound.
	/// </summary>
	public void ClickCustomer(int customerId)
	{
		//如果客人是需要先点击的客人
		if(needClickCustomerId == customerId.ToString() && !isRight)
		{
			isRight = true;
			//替换背面客人图片
			//if it shows back photo.   change photo to the front. then to say goodebye.
			Debug.Log ("ClickCustomer right " + customerId.ToString ());
			//客人在座位上已经站立
			SoundManager.PlaySFX(rightSound, false, 0f, float.MaxValue, float.MaxValue);
			//如果最后上车的一批人是需要先点击的
			if (lastCustomerId == "5" || lastCustomerId == "6") {
				// Both objects are found by their layout names. Their sprites are swapped: the
				// standing spot shows the tapped passenger standing and the seat shows the last
				// passenger seated, so the two seem to trade places without moving.
				GameObject persion = GameObject.Find ("customer" + customerId.ToString ());
				GameObject persionLast = GameObject.Find ("customer" + lastCustomerId);
				//替换设置第一个点击客人的图片为正面图片和第一个人的图片为背影图片
				GameUtility.ChangeSpriteImage (persionLast, spriteCustomers, "buspersone0" + needClickCustomerId + "-s");			
				GameUtility.ChangeSpriteImage (persion, spriteCustomers, "buspersone0" + lastCustomerId + "-b");

				//如果随机显示的设置的客人背影的客人是2居右边，需要进行位置修正
				if (customerId  == 1) {
					persionLast.transform.position = new Vector3 (persionLast.transform.position.x - 0.24f, persionLast.transform.position.y, persionLast.transform.position.z);
				}
				//后一个人

				if (lastCustomerId == "5") {
					// GameEnd waits for the thank-you or good-boy clip plus 0.3 s, so the line is
					// heard before the award appears.
					SoundManager.PlaySFX (myAudioSource, thankYouSound, false, 0f, float.MaxValue, float.MaxValue);
					Invoke ("GameEnd", thankYouSound.length + 0.3f);
				}
				if (lastCustomerId == "6") {
					SoundManager.PlaySFX (myAudioSource, goodBoySound, false, 0f, float.MaxValue, float.MaxValue);
					Invoke ("GameEnd", goodBoySound.length + 0.3f);
				}

			} else {
				//后一个人
				GameObject persion = GameObject.Find ("customer" + lastCustomerId);
				// In InitData2 layouts the tapped passenger is lastCustomerId, so this only turns
				// its sprite to the -b image and ends at once.
				GameUtility.ChangeSpriteImage (persion, spriteCustomers, "buspersone0" + lastCustomerId + "-b");				
				GameEnd ();

			}
		} else {

			SoundManager.PlaySFX(wrongSound, false, 0f, float.MaxValue, float.MaxValue);
		}
	}
	void GameEnd()
	{
		// Shows the award, raises isReadyToTerminal and asks SayEncourageForEndGame to get scene
		// BD_A2 ready.
		awardObject.SetActive (true);
		//award movie will begin to be active
		BD_GlobalVariable.isReadyToTerminal = true;
		FindObjectOfType<SayEncourageForEndGame> ().ReadyToScene ("BD_A2");

	}

	void BackToMap()
	{
		// Clears the flag GameEnd raised, removes the Android banner ad if one exists, then loads
		// BD_Map.
		BD_GlobalVariable.isReadyToTerminal = false;
		AdsBannerControl_Android ads = FindObjectOfType<AdsBannerControl_Android>();
		if (ads)
		{
			ads.DestroyNormalAd();
		}
		GameUtility.GoToSceneName("BD_Map", true);
	}
}
