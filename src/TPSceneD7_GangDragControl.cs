/*
 * Runs the placement stage. A hand offers GangWhole01, and dropping it on a target (HappenCollide,
 * then OverTargetHandler_Gang) reveals the matching gang pieces and offers GangWhole02. After the
 * second drop, the car drives in, stops and brings throat 1. Reaching the left target pours the
 * left pillar; three seconds later throat 1 leaves and throat 2 arrives. The right pour follows
 * the same pattern, then the car leaves and CarLeave raises OnEnd.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TPSceneD7_GangDragControl : MonoBehaviour
{
	//機關搬運遊戲
	public GameObject Gang01;
	public GameObject Gang02;
	public GameObject Gang03;
	public GameObject Gang04;
	public GameObject GangWhole01;
	public GameObject GangWhole02;

	public GameObject GangTargetLeft;
	public GameObject GangTargetRight;

	public GameObject Throat01;
	public GameObject Throat02;
	public GameObject ConchCar;

	public GameObject PillarLeft;
	public GameObject PillarRight;

	public GameObject ThroatTargetLeft;
	public GameObject ThroatTargetRight;
	public GameObject Hand;

	public GameObject ShovelMudPanel;

	public AudioClip SoundAffuseCement;
	public AudioClip SoundGangMatching;
	public AudioClip SoundThroatDisplay;
	public AudioClip SoundCarRunningIn;
	public AudioClip CementPourInto;
	public AudioClip handShowSound;

	/// <summary>
	/// Holds the latest cement pour sound, so a throat moving out can stop it.
	/// </summary>
	private AudioSource ac;

	// 遊戲結束時發送訊息
	public delegate void EventHandler(GameObject e);
	public event EventHandler OnEnd;

	/// <summary>
	/// Starts at 0 and becomes 1 after the first pour, so repeat collisions on the same side do
	/// nothing.
	/// </summary>
	private int throatLeftMeetStatus;
	private int throatRightMeetStatus;

	public void Awake ()
	{
		// Only the two gang targets start visible; every piece, throat, pillar and the hand stay
		// hidden until the sequence reveals them.
		this.GangTargetLeft.SetActive(true);
		this.GangTargetRight.SetActive(true);
		
		this.Gang01.SetActive(false);
		this.Gang02.SetActive(false);
		this.Gang03.SetActive(false);
		this.Gang04.SetActive(false);
		
		this.GangWhole01.SetActive(false);
		this.GangWhole02.SetActive(false);
		
		this.Throat01.SetActive(false);
		this.Throat02.SetActive(false);
		
		this.ThroatTargetLeft.SetActive(false);
		this.ThroatTargetRight.SetActive(false);

		this.PillarLeft.SetActive(false);
		this.PillarRight.SetActive(false);

		this.Hand.SetActive(false);

		this.Throat01.GetComponent<Common_DragingEnable>().OnCollideTarget01 += OnThroatMeetLeft;
		this.Throat02.GetComponent<Common_DragingEnable>().OnCollideTarget01 += OnThroatMeetRight;
		
		this.Throat01.GetComponent<Common_DragingEnable>().OnCollideLeaveHandler01 += OnThroatLeaveLeft;
		
		this.Throat02.GetComponent<Common_DragingEnable>().OnCollideLeaveHandler02 += OnThroatLeaveRight;
	}

	public void Action ()
	{
		this.gameObject.SetActive(true);

		// 取得一樣機關
		DisplayInHand(GangWhole01);
	}

	public void ThroatDisplay (int index)
	{
		// 顯示灌漿口
		if (index == 1) {
			// ********** 播放灌漿口顯示音效
			if (SoundThroatDisplay != null) {
				SoundManager.PlaySFX(SoundThroatDisplay, false, 0);
			}
			// 灌漿口一顯示
			Throat01.SetActive(true);
			
			// 顯示灌漿目標口
			ThroatTargetLeft.SetActive(true);
			// 口子移動至畫面上
			ThraotMoveIn(Throat01);

			// 有進入水泥符態
			if (SoundAffuseCement != null) {
				// The cement sound plays only for throat 1.
				SoundManager.PlaySFX(SoundAffuseCement, false, 0);
			}
		}else if (index == 2) {
			// ********** 播放灌漿口顯示音效
			if (SoundThroatDisplay != null) {
				SoundManager.PlaySFX(SoundThroatDisplay, false, 0);
			}
			// 灌漿口二顯示
			Throat02.SetActive(true);
			
			// 顯示灌漿目標口
			ThroatTargetRight.SetActive(true);
			// 口子移動至畫面上
			ThraotMoveIn(Throat02);
		}
	}

	private void ThraotMoveIn (GameObject obj)
	{
		TweenParms parms = new TweenParms();
		// With a relative value and HOTween.From, the child starts 6 units above its place and
		// drops into it over 1 second.
		parms.Prop("position", new Vector3(0.0f, 6.0f, 0.0f), true);
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Loops(1, LoopType.Yoyo);
		parms.Delay(0.0f);
		// Only the first child moves; the throat's root object stays where it is.
		HOTween.From(obj.transform.GetChild(0).transform, 1.0f, parms);
	}

	public void ConchCarIn ()
	{
		this.ConchCar.SetActive(true);

		this.ConchCar.GetComponent<TPSceneD7_ConchCar>().WheelsRoll(true);

		TweenParms parms = new TweenParms();
		// Absolute destination, reached in 2 seconds; ConchCarOut uses x 13.39 instead.
		parms.Prop("position", new Vector3(9.86f, 0.07f, 0.0f));
		parms.Ease(EaseType.Linear);
		parms.Loops(1, LoopType.Yoyo);
		parms.Delay(0.0f);
		// CarReach stops the wheels and then brings throat 1 in.
		parms.OnComplete(CarReach);
		HOTween.To(this.ConchCar.transform, 2.0f, parms);

		//到來時的音效
		if(SoundCarRunningIn != null){
			SoundManager.PlaySFX(SoundCarRunningIn, false, 0); 
		}
	}

	public void ConchCarOut ()
	{
		this.ConchCar.SetActive(true);


		this.ConchCar.GetComponent<TPSceneD7_ConchCar>().WheelsRoll(false);

		TweenParms parms = new TweenParms();
		parms.Prop("position", new Vector3(13.39f, 0.07f, 0.0f));
		parms.Ease(EaseType.Linear);
		parms.Loops(1, LoopType.Yoyo);
		parms.Delay(0.0f);
		parms.OnComplete(CarLeave);
		HOTween.To(this.ConchCar.transform, 2.0f, parms);
	}

	private void CarReach ()
	{
		this.ConchCar.GetComponent<TPSceneD7_ConchCar>().WheelsStop();

		// 顯示灌漿口
		ThroatDisplay(1);
	}

	public void CarLeave ()
	{
		// 發送訊息給遊戲外框程式, 此遊戲結束
		if (this.OnEnd != null) {
			this.OnEnd(gameObject);
			// The pillars are reparented only when OnEnd has a subscriber, and only after that
			// handler has run.
			this.PillarLeft.transform.parent = ShovelMudPanel.transform;
			this.PillarRight.transform.parent = ShovelMudPanel.transform;
		}
	}

	/// <summary>
	/// 取得物品後將物體顯示在手上
	/// </summary>
	/// <param name="displayObject">物品顯示在畫面中的名稱</param>
	private void DisplayInHand (GameObject displayObject)
	{
		// 顯示手掌
		Hand.SetActive(true);
		SoundManager.PlaySFX(handShowSound,false,1.6f);

		// 設定可被拖曳
		displayObject.AddComponent<BoxCollider>();
		// The added BoxCollider makes the piece hittable; HappenCollide removes it once the piece
		// is dropped, so the piece can't be dragged again.
		displayObject.SetActive(true);
	}

	public void OverTargetHandler_Gang (TweenEvent e)
	{
		// Element order matches the OnComplete call in HappenCollide: the dragged piece first,
		// then its target.
		GameObject Collider=(e.parms as object[])[0] as GameObject;
		GameObject target=(e.parms as object[])[1] as GameObject;
		
		GameObject SubTarget1=Collider.GetComponent<Common_DragingEnable>().DragingToTarget01;
		GameObject SubTarget2=Collider.GetComponent<Common_DragingEnable>().DragingToTarget02;
		
		// Target 1 reveals Gang01 and Gang03, and target 2 reveals Gang02 and Gang04. The matched
		// target is destroyed, so it can't be matched twice.
		if(SubTarget1 != null && target.name == SubTarget1.name){
			if(SoundGangMatching != null){
				SoundManager.PlaySFX(SoundGangMatching, false, 0);
			}
			this.Gang01.SetActive(true);

			this.Gang03.SetActive(true);
			
			Destroy(SubTarget1);
		}
		
		if(SubTarget2 != null && target.name == SubTarget2.name){
			this.Gang02.SetActive(true);
			this.Gang04.SetActive(true);
			
			Destroy(SubTarget2);
		}
		
		Destroy(Collider);
		
		// 如果第二個立方體沒有出來時
		if (this.GangWhole02.activeSelf != true) {
			// 生成一個同樣的機關立方體
			DisplayInHand(this.GangWhole02);
		}
		else {
			this.Hand.SetActive(false);
			// 所有機關安裝外觀有確認
			this.ConchCarIn();
		}
	}

	/// <summary>
	/// 發生碰撞
	/// </summary>
	/// <param name="collider">判斷故發者, 物件名稱與OverTargetHandler_Gang函數相同</param>
	public void HappenCollide (GameObject collider)
	{
		GameObject SubTarget=collider.GetComponent<Common_DragingEnable>().GetOverTarget();

		// 家機關時
		if(collider.name.IndexOf("GangWhole") >= 0){
			Destroy(collider.GetComponent<BoxCollider>());//移除碰撞框
		
			TweenParms parms1 = new TweenParms();
			parms1.Prop("position", SubTarget.transform.position);
			parms1.Ease(EaseType.EaseOutCirc);
			parms1.Loops(1, LoopType.Yoyo);
			parms1.Delay(0.0f);
			parms1.OnComplete(OverTargetHandler_Gang, collider, SubTarget);
			HOTween.To(collider.transform, 0.5f, parms1);
			
			// 排序置頂時
			collider.GetComponent<Common_DragingEnable>().RecoverSortingOrder();
		}
	}

	/// <summary>
	/// 決定第一次灌模具的行為
	/// </summary>
	/// <param name="ea">Ea.</param>
	/// <param name="eb">Eb.</param>
	public void OnThroatMeetLeft (GameObject ea, GameObject eb)
	{
		if (throatLeftMeetStatus == 0) {
			// 柱子顯示出來
			PillarLeft.SetActive(true);

			if (CementPourInto != null) {
				ac = SoundManager.PlaySFX(CementPourInto, false, 0);
			}

			// 啟用變硬狀態
			PillarLeft.GetComponent<TPSceneD7_Pillar>().TurnDry();
				
			// After 3 seconds, NextThroat moves throat 1 out, which in turn brings throat 2 in.
			Invoke("NextThroat", 3);

			throatLeftMeetStatus = 1;
		}
	}
	
	public void OnThroatMeetRight (GameObject ea, GameObject eb)
	{
		if (throatRightMeetStatus == 0) {
			// 柱子顯示出來
			PillarRight.SetActive(true);
			
			if (CementPourInto != null) {
				ac = SoundManager.PlaySFX(CementPourInto, false, 0);
			}
			
			// 啟用變硬狀態
			PillarRight.GetComponent<TPSceneD7_Pillar>().TurnDry();
			
			// After 3 seconds, EndThroat moves throat 2 out, which leads to the car leaving.
			Invoke("EndThroat", 3);
			
			throatRightMeetStatus = 1;
		}
	}

	/// <summary>
	/// 設定移除第一個灌漿工具時的行為
	/// </summary>
	/// <param name="ea">Ea.</param>
	/// <param name="eb">Eb.</param>
	public void OnThroatLeaveLeft (GameObject ea, GameObject eb)
	{
		
	}

	public void OnThroatLeaveRight (GameObject ea, GameObject eb)
	{
		
	}
	
	public void NextThroat ()
	{
		Throat01_MoveOut();
	}

	/// <summary>
	/// 設定將此灌漿工具移出
	/// </summary>
	private void Throat01_MoveOut ()
	{
		if (ac != null) {
			ac.Stop();
		}

		TweenParms parms = new TweenParms();
		// Relative +8 on y: the child rises 8 units out of view over 1 second.
		parms.Prop("position", new Vector3(0, 8, 0), true);
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Loops(1, LoopType.Yoyo);
		parms.Delay(0.0f);
		parms.OnComplete(Throat01_MoveOutEnd);
		HOTween.To(this.Throat01.transform.GetChild(0).transform, 1.0f, parms);
	}

	private void Throat01_MoveOutEnd ()
	{
		ThroatTargetLeft.SetActive(false);
		// The target is hidden at once; Destroy removes it only at frame end.
		Destroy(ThroatTargetLeft);

		ThroatDisplay(2);
	}
	
	public void EndThroat ()
	{
		Throat02_MoveOut();
	}
	
	/// <summary>
	/// 設定將此灌漿工具移出
	/// </summary>
	private void Throat02_MoveOut ()
	{
		if (ac != null) {
			ac.Stop();
		}
		
		TweenParms parms = new TweenParms();
		parms.Prop("position", new Vector3(0, 8, 0), true);
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Loops(1, LoopType.Yoyo);
		parms.Delay(0.0f);
		parms.OnComplete(Throat02_MoveOutEnd);
		HOTween.To(this.Throat02.transform.GetChild(0).transform, 1.0f, parms);
	}
	
	private void Throat02_MoveOutEnd ()
	{
		ThroatTargetRight.SetActive(false);
		Destroy(ThroatTargetRight);
		// Last step of the stage; CarLeave follows when the car tween completes.
		ConchCarOut();
	}
}
