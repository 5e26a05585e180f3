/*
 * Runs a timed race scene. After 1.5 s a countdown clip plays, and its completion callback starts
 * the race: road scrolling, tree spawning and obstacle spawning. While racing, each frame eases
 * the four road animations toward needSpeed and advances a progress counter toward
 * finishProcessVaule, moving the progress icon and bar. ObjectsSpeedControl lets other code change
 * needSpeed within minSpeed..maxSpeed. At the finish the finish line is tweened in, an
 * interstitial ad may show, the level counter goes up and the next scene loads.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class GameSceneTP_C3: MonoBehaviour
{
	//参数
	public GameObject[] blockObjects;
	public GameObject[] trees;
	public GameObject road1,road2,road3,road4;
	public Transform[] refPoints_begin;
	public Transform[] refPoints_end;
	public Transform[] refPointsTrees_begin;
	public Transform finishLine;
	public Transform raceCarBar;
	public Transform raceCarIcon;
	public Transform raceCarIconFinish;
	public GameObject raceCars;
	public GameObject countSecond;
	public RaceCarControl raceCarContrl;
	
	//外部对象调用
	private AdsBannerControl_Android adsContrl;
	public GameObject nextLoadScencePrefab;
	public Transform middleCenter;

	//内部参数
	private tk2dSpriteAnimator animRoad1,animRoad2,animRoad3,animRoad4;
	private tk2dSpriteAnimator animBeginSecond;
	private bool beginRace;
	private bool gameFinish;
	private bool sayHurryUp;
	
	private float startProcessVaule;//用于计算路面移动了多少距离
	private float raceIconPathWidth;
	private float raceIconOrgiPosiX;

	private float beginSpeed = 1f;
	private float needSpeed = 8f;
	private float minSpeed = 5f;
	private float maxSpeed = 12f;
	private float standerSpeed = 8f;
	/// <summary>
	/// Progress units needed to finish. Progress grows by needSpeed*0.1 per frame, so at the
	/// default speed of 8 it takes 2700/0.8 = 3375 frames.
	/// </summary>
	private float finishProcessVaule = 2700;

	/// <summary>
	/// Fraction of the race done, from 0 to 1. CreateBlock also reads it to decide whether to
	/// schedule more obstacles.
	/// </summary>
	private float percent = 0f;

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

		//参数初始化
		beginRace = false;
		gameFinish = false;
		sayHurryUp = false;

		//组件获取
		animRoad1 = road1.GetComponent<tk2dSpriteAnimator>();
		animRoad2 = road2.GetComponent<tk2dSpriteAnimator>();
		animRoad3 = road3.GetComponent<tk2dSpriteAnimator>();
		animRoad4 = road4.GetComponent<tk2dSpriteAnimator>();
		animBeginSecond = countSecond.GetComponent<tk2dSpriteAnimator>();
		// Registering this callback makes the end of the countdown clip start the race.
		animBeginSecond.AnimationCompleted = HitCompleteDelegate;

		Invoke("GameReady",1.5f);
		
		// World X distance the icon travels. Progress percent is mapped linearly onto this
		// distance.
		raceIconPathWidth = raceCarIconFinish.position.x - raceCarIcon.position.x;
		raceIconOrgiPosiX = raceCarIcon.position.x;
		
	}
	
	void Update ()
	{
		if(beginRace == true)
		{
			// A Lerp with t = deltaTime*beginSpeed moves each road's fps part of the way toward
			// needSpeed every frame. This gives a gradual speed-up from the 0 set at race start.
			animRoad1.ClipFps = Mathf.Lerp(animRoad1.ClipFps,needSpeed,Time.deltaTime * beginSpeed);
			animRoad2.ClipFps = Mathf.Lerp(animRoad2.ClipFps,needSpeed,Time.deltaTime * beginSpeed);
			animRoad3.ClipFps = Mathf.Lerp(animRoad3.ClipFps,needSpeed,Time.deltaTime * beginSpeed);
			animRoad4.ClipFps = Mathf.Lerp(animRoad4.ClipFps,needSpeed,Time.deltaTime * beginSpeed);

			// Clamping after the lerp lifts the fps from 0 straight to minSpeed on the first
			// racing frame, so the roads never scroll slower than 5 fps.
			animRoad1.ClipFps = Mathf.Clamp(animRoad1.ClipFps,minSpeed,maxSpeed);
			animRoad2.ClipFps = Mathf.Clamp(animRoad2.ClipFps,minSpeed,maxSpeed);
			animRoad3.ClipFps = Mathf.Clamp(animRoad3.ClipFps,minSpeed,maxSpeed);
			animRoad4.ClipFps = Mathf.Clamp(animRoad4.ClipFps,minSpeed,maxSpeed);

			// Plays the hurry-up sound once, at 60% progress (1620 of 2700 units).
			if(sayHurryUp == false && startProcessVaule >= finishProcessVaule * 0.6f)
			{
				sayHurryUp = true;
				PlaySound("Sounds/Common/goAhead1");
			}
			
			if(gameFinish == false)
			{
				// Progress is counted per frame, not per second, so the race length in seconds
				// depends on the frame rate.
				startProcessVaule += needSpeed * 0.1f;
				percent = startProcessVaule/finishProcessVaule;
				
				// For example, a percent of 0.5 puts the icon halfway between its start X and the
				// finish icon's X, and the bar's X scale is set to the same fraction.
				raceCarIcon.position = new Vector3(raceIconOrgiPosiX + raceIconPathWidth * percent,raceCarIcon.position.y,raceCarIcon.position.z);
				raceCarBar.localScale = new Vector3(percent,1,1);
			}
			
			// The last step can overshoot 2700, so the icon and bar are snapped exactly to the
			// finish. The gameFinish flag makes this block run only once.
			if(startProcessVaule >= finishProcessVaule && gameFinish == false)
			{
				raceCarBar.localScale = new Vector3(1,1,1);
				raceCarIcon.position = new Vector3(raceCarIconFinish.position.x,raceCarIcon.position.y,raceCarIcon.position.z);
				gameFinish = true;
				GameFinishAction();
			}
		}
	}
	
	void GameReady()
	{
		animBeginSecond.Play("CountSecond");
		PlaySound("Sounds/RaceCar/ding");
		PlaySound("Sounds/RaceCar/carBegin1");
	}
	
	void GameFinishAction()
	{
		var moveParms=new TweenParms()
		  .AutoKill(true)
		.Prop("position",new Vector3(finishLine.position.x,finishLine.position.y - 9,finishLine.position.z))
		  .Ease(EaseType.Linear)
		  .Loops(1, LoopType.Yoyo)
		  .Delay(0)
		  .OnComplete(FinishLineGame);
			
		HOTween.To(finishLine, 2,moveParms);
		
		var scaleParms = new TweenParms()
		  .AutoKill(true)
		  .Prop("localScale",new Vector3(2.4f,2.4f,2.4f))
		  .Ease(EaseType.Linear)
		  .Loops(1, LoopType.Yoyo);
		
		HOTween.To(finishLine, 2,scaleParms);
		
		PlaySound("Sounds/RaceCar/303-end");
	}
	
	void FinishLineGame()
	{
		StartCoroutine(FinishLineGame1());
	}
	
	IEnumerator FinishLineGame1()
	{
		yield return new WaitForSeconds(0.5f);
		// The loading prefab appears only when an ad controller exists and allows interstitials,
		// and its second child is hidden after 3 s. The level still advances either way.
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
		GlobalVariable.level += 1;
		GameUtility.GoToSceneName(GlobalVariable.goToNextSceneName,true);        
	}
	
	private void HitCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		beginRace = true;
		countSecond.SetActive(false);
		Debug.Log("Race Begin");
		animRoad1.Play("WhiteLine");
		animRoad2.Play("WhiteLine");
		animRoad3.Play("YellowLine");
		animRoad4.Play("YellowLine");

		animRoad1.ClipFps = 0;
		animRoad2.ClipFps = 0;
		animRoad3.ClipFps = 0;
		animRoad4.ClipFps = 0;

		needSpeed = standerSpeed;
		raceCarContrl.PlayAnim();

		// Obstacles start 3 s after the race begins, while trees start after 1 s and 1.5 s.
		Invoke("CreateBlock",3);
		
		//finishLine移到正常位置
		var tp=new TweenParms()
		  .AutoKill(true)
		  .Prop("position",new Vector3(finishLine.position.x,finishLine.position.y - 3,finishLine.position.z))
		  .Ease(EaseType.Linear)
		  .Loops(1, LoopType.Yoyo)
		  .Delay(0)
		  .OnComplete(FinishLineMoveEndComplete);
			
		HOTween.To(finishLine, 0.5f,tp);
		
		Invoke("CreateLeftTree",1);
		Invoke("CreateRightTree",1.5f);

		// Resetting progress here makes Update measure from the moment the race starts.
		startProcessVaule = 0;
	}
	
	void FinishLineMoveEndComplete()
	{
		finishLine.position = new Vector3(finishLine.position.x,refPoints_begin[1].position.y,finishLine.position.z);
		finishLine.localScale = new Vector3(0,0,0);
	}
	
	void CreateLeftTree()
	{
		Vector3 currentPosition = refPointsTrees_begin[0].transform.position;
		
		GameObject tree = Instantiate (trees[0], currentPosition,this.transform.rotation) as GameObject;
		tree.transform.parent = raceCars.transform;
		RoadTreeContrl objContrl = tree.GetComponent<RoadTreeContrl>();

		// Tree travel time shrinks as speed rises. The formula 4 - (4*needSpeed/8 - 4) gives 4 s
		// at speed 8, 2 s at 12 and 5.5 s at 5.
		objContrl.moveTime = 4 - (4 * needSpeed/standerSpeed - 4);
		objContrl.scaleTime = 4 - (4 * needSpeed/standerSpeed - 4);

		// Reschedules itself every 2 s, so trees keep coming in a steady stream.
		Invoke("CreateLeftTree",2);	
	}

	void CreateRightTree()
	{
		Vector3 currentPosition = refPointsTrees_begin[1].transform.position;
		
		GameObject tree = Instantiate (trees[1], currentPosition,this.transform.rotation) as GameObject;
		tree.transform.parent = raceCars.transform;
		RoadTreeContrl objContrl = tree.GetComponent<RoadTreeContrl>();

		objContrl.moveTime = 4 - (4 * needSpeed/standerSpeed - 4);
		objContrl.scaleTime = 4 - (4 * needSpeed/standerSpeed - 4);

		Invoke("CreateRightTree",2);	
	}

	void CreateBlock()
	{
		
		// The int Range excludes its upper bound, so the full lengths let every entry be picked.
		int blockIdx = UnityEngine.Random.Range(0,blockObjects.Length);
		int orgiObjectIdx = UnityEngine.Random.Range(0,refPoints_begin.Length);
		int toPosIdx = UnityEngine.Random.Range(0,refPoints_end.Length);

		Vector3 currentPosition = refPoints_begin[orgiObjectIdx].transform.position;
		
		GameObject block = Instantiate (blockObjects[blockIdx], currentPosition,this.transform.rotation) as GameObject;
		block.transform.parent = raceCars.transform;

		// Start lane index 0, 1 or 2 maps to L, C or R, and any other index keeps L.
		string lr = "L";
		if(orgiObjectIdx == 0)
			lr = "L";
		if(orgiObjectIdx == 1)
			lr = "C";
		if(orgiObjectIdx == 2)
			lr = "R";

		BlockObjectControl objContrl = block.GetComponent<BlockObjectControl>();

		string objName = "blockCar";
		float moveTime = 5;
		float scaleTime = 5;
		float scaleDelayTime = 0f;
		float moveDelayTime = 0f;

		// Only cars can end in a different lane from their start. Hearts, stars and blocks set
		// toPosIdx back to the start lane.
		if(objContrl.objType == BlockObjectControl.ObjectType.Car)
		{
			objName = "blockCar" + lr;
			PlaySound("Sounds/RaceCar/raceGroup");
		}
		else if(objContrl.objType == BlockObjectControl.ObjectType.Heart)
		{
			objName = "blockHeart";
			toPosIdx = orgiObjectIdx;
		}
		else if(objContrl.objType == BlockObjectControl.ObjectType.Star)
		{
			objName = "blockStar";
			toPosIdx = orgiObjectIdx;
		}
		else if(objContrl.objType == BlockObjectControl.ObjectType.Block)
		{
			objName = "blockBlock" + lr;
			toPosIdx = orgiObjectIdx;
		}


		block.name = objName;
		objContrl.moveTime = moveTime;
		objContrl.moveDelayTime = moveDelayTime;
		objContrl.scaleTime = scaleTime;
		objContrl.scaleDelayTime = scaleDelayTime;
		
		objContrl.endPosition = refPoints_end[toPosIdx].transform.position;
		
		// The next obstacle comes after 3 to 6 whole seconds, because the int Range excludes 7.
		int randomInvokeTime = UnityEngine.Random.Range(3,7);

		//用于控制障碍物的生成是否在合理的时间点上
		if(percent < 0.86f)
			Invoke("CreateBlock",randomInvokeTime);	
	}
	
	/// <summary>
	/// Adds speed as a delta, then clamps the result to 5..12. For example, at 11 a delta of +3
	/// gives 12.
	/// </summary>
	public void ObjectsSpeedControl(float speed)
	{
		needSpeed += speed;

		needSpeed = Mathf.Clamp(needSpeed,minSpeed,maxSpeed);
	}
	
	private void PlaySound(string soundPath)
	{
		// Loads the clip from a Resources path and plays it on top of any sound already playing.
		AudioClip clip = Resources.Load(soundPath) as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(clip);
	}

}
