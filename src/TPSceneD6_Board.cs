/*
 * Runs the pick-three-materials board. Awake hides every item thumbnail, the three ticks and the
 * three line boxes. Action slides the board in, and when that tween completes Generate draws three
 * distinct items into Selector, places their thumbnails in the three slots and links each item to
 * a tick. Clicks reach CheckTarget, which flies a correct item to its slot or shakes a wrong one.
 * HiddenTarget then fades the item, shows its tick and raises OnEnd. Generate appends to Selector
 * without clearing it, so it relies on running once after Action.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TPSceneD6_Board : MonoBehaviour
{
	public GameObject item01;
	public GameObject item02;
	public GameObject item03;
	public GameObject item04;
	public GameObject item05;

	public GameObject BGBoard;
	public GameObject LineBox01;
	public GameObject LineBox02;
	public GameObject LineBox03;
	private GameObject checker01;
	private GameObject checker02;
	private GameObject checker03;
	
	public GameObject StartEffect;
	/// <summary>
	/// Holds item01 to item05 in a fixed order; the order has no tie to the slots.
	/// </summary>
	private List<GameObject> Items = new List<GameObject>();
	/// <summary>
	/// Holds the items still to be found: three after Generate, one fewer after each correct click.
	/// </summary>
	private List<GameObject> Selector = new List<GameObject>();

	public AudioClip SoundMenuDisplay;
	public AudioClip SoundChooseBingo;
	public AudioClip SoundFlyToMenu;
	public AudioClip SoundChooseError;

	public delegate void EventHandler(GameObject e);
	/// <summary>
	/// Raised with this board's GameObject when all three ticks are showing.
	/// </summary>
	public event EventHandler OnEnd;

	public void Awake ()
	{
		this.Items.Add(this.item01);
		this.Items.Add(this.item02);
		this.Items.Add(this.item03);
		this.Items.Add(this.item04);
		this.Items.Add(this.item05);
		
		for (int i = 0; i < this.Items.Count; i++) {
			// thumbnailName is a GameObject, not a string; unlike the loop in Generate, this loop
			// does not null-check it.
			GameObject Thumbnail = this.Items[i].GetComponent<TPSceneD6_ClickItem>().thumbnailName;
			Thumbnail.SetActive(false);
		}

		// FindChild returns a Transform, so Check01 to Check03 must be direct children of the
		// board or the .gameObject access throws.
		this.checker01 = transform.FindChild("Check01").gameObject;
		this.checker01.SetActive(false);

		this.checker02 = transform.FindChild("Check02").gameObject;
		this.checker02.SetActive(false);

		this.checker03 = transform.FindChild("Check03").gameObject;
		this.checker03.SetActive(false);

		this.LineBox01.SetActive(false);
		this.LineBox02.SetActive(false);
		this.LineBox03.SetActive(false);
	}

	public void Action ()
	{
		// 當開始挑選三樣建材時, 亮出材料板
		this.BGBoard.SetActive(true);
		TweenParms parms = new TweenParms();
		// Only x changes, to 3.82; y and z are read from the current position, so the board slides
		// horizontally.
		parms.Prop("position", new Vector3(3.82f, this.BGBoard.transform.position.y, this.BGBoard.transform.position.z));
		parms.Ease(EaseType.Linear);
		// A single loop plays only the forward leg, so the board stays at its destination.
		parms.Loops(1, LoopType.Yoyo);
		parms.Delay(0.0f);
		
		// 完成入場動畫後接著執行
		// 1. 個材料框出現
		// 2. 生成三個類別
		parms.OnComplete(Generate);
		HOTween.To(this.BGBoard.transform, 1.0f, parms);
		
		if (SoundMenuDisplay != null) {
			SoundManager.PlaySFX(SoundMenuDisplay, false, 0);
		}
	}

	public void Generate ()
	{
		this.LineBox01.SetActive(true);
		this.LineBox02.SetActive(true);
		this.LineBox03.SetActive(true);

		// 隨機產生建材類別的順序
		List<GameObject> TempLists = new List<GameObject>();
		TempLists.AddRange(this.Items);

		// 挑選第一項
		int Location = UnityEngine.Random.Range(0, TempLists.Count);
		// Random.Range with int bounds excludes the maximum, so the first draw picks 0 to 4 from
		// five items. Removing each pick leaves four and then three items for the next draws, so
		// the three picks are always distinct.
		this.Selector.Add(TempLists[Location]);
		TempLists.RemoveAt(Location);
		
		// 挑選第二項
		Location = UnityEngine.Random.Range(0, TempLists.Count);
		this.Selector.Add(TempLists[Location]);
		TempLists.RemoveAt(Location);
		
		// 挑選第三項
		Location = UnityEngine.Random.Range(0, TempLists.Count);
		this.Selector.Add(TempLists[Location]);
		TempLists.RemoveAt(Location);

		// 先將所有建材類別都隱藏起來----------------------------->
		for (int i = 0; i < this.Items.Count; i++) {
			// Hides all five thumbnails, including the three about to be shown, so only the
			// current picks end up visible.
			GameObject Thumbnail = this.Items[i].GetComponent<TPSceneD6_ClickItem>().thumbnailName;
			if (Thumbnail != null) {
				Thumbnail.SetActive(false);
			}
		}

		// 再依序在材料框內放置三項材料-------------->第一項、第二項、第三項
		for (int i = 0; i < this.Selector.Count; i++) {
			GameObject Thumbnail = this.Selector[i].GetComponent<TPSceneD6_ClickItem>().thumbnailName;
			if (Thumbnail != null) {
				if (i == 0) {
					// Slots share x 3.4, and y steps down by 1.1 (0.8, -0.3, -1.4). Slot i is tied
					// to checker i+1, so draw order decides which tick lights.
					Thumbnail.transform.position = new Vector3(3.4f, 0.8f, 1.0f);
					// 設定註記
					this.Selector[i].GetComponent<TPSceneD6_ClickItem>().CheckerObject = this.checker01;
				}
				else if (i == 1) {
					Thumbnail.transform.position = new Vector3(3.4f, -0.3f, 1.0f);
					// 設定註記
					this.Selector[i].GetComponent<TPSceneD6_ClickItem>().CheckerObject = this.checker02;
				}
				else if (i == 2) {
					Thumbnail.transform.position = new Vector3(3.4f, -1.4f, 1.0f);
					// 設定註記
					this.Selector[i].GetComponent<TPSceneD6_ClickItem>().CheckerObject = this.checker03;
				}
				Thumbnail.SetActive(true);
			}
		}
	}
	
	public void CheckTarget (GameObject target)
	{
		// Stays -1 when the clicked item is not in Selector.
		int ItemLocation = -1;
		
		for (int i = 0; i < this.Selector.Count; i++) {
			// Items match by name, not by reference. An item already removed by an earlier correct
			// click no longer matches, so clicking it again takes the shake branch.
			if(this.Selector[i].name == target.name){
				ItemLocation = i;
				break;
			}
		}

		if(ItemLocation >= 0){
			// 選中類別時
			GameObject Thumbnail = target.GetComponent<TPSceneD6_ClickItem>().thumbnailName;
			
			//設定最上層
			tk2dSprite TempSprite = target.GetComponent<tk2dSprite>();
			if (TempSprite != null) {
				// Order 15 draws the flying item above the others.
				TempSprite.SortingOrder = 15;
			}

			TweenParms parms = new TweenParms();
			parms.Id("Scaling");
			// Flies to 0.15 right of its slot thumbnail at z 0, shrinking to half size.
			parms.Prop("position", new Vector3(Thumbnail.transform.position.x + 0.15f, Thumbnail.transform.position.y, 0));
			parms.Prop("localScale", new Vector3(0.5f, 0.5f, 1.0f));
			parms.Ease(EaseType.EaseOutCirc);
			parms.Loops(1, LoopType.Incremental);
			parms.Delay(0.0f);
			// The target is passed as a tween argument; HiddenTarget reads it back from
			// e.parms[0].
			parms.OnComplete(HiddenTarget, target);
			// Selector is trimmed below right away, not when the tween completes, so a second
			// click while the item is still flying already shakes.
			HOTween.To(target.transform, 0.5f, parms);

			if (SoundFlyToMenu != null) {
				SoundManager.PlaySFX(SoundFlyToMenu, false, 0);
			}

			//把選中類別刪除
			this.Selector.RemoveAt(ItemLocation);
		}else{
			//沒選中類別時
			TweenParms parms = new TweenParms();
			parms.Prop("position", new Vector3(0.4f, 0.0f, 0.0f), true);
			// recoverTarget undoes the hover enlargement once the shake ends.
			parms.OnComplete(recoverTarget, target);
			HOTween.Shake(
				target.transform, 		// Target
				0.5f, 							// Duration
				parms,							// TweenParms
				0.1f
				,0.12f
			);

			if (SoundChooseError != null) {
				SoundManager.PlaySFX(SoundChooseError, false, 0);
			}
		}
	}

	void recoverTarget(TweenEvent e)
	{
		GameObject obj=(e.parms as object[])[0] as GameObject;
		// Resets the 1.2 scale from ZoomOnOver and lowers the order by 5 to undo its +5. For
		// example, order 10 becomes 15 on hover and returns to 10 after the shake.
		obj.transform.localScale=new Vector3(1,1,1);
		tk2dSprite TempSprite=obj.GetComponent<tk2dSprite>();
		if (TempSprite != null) {
			TempSprite.SortingOrder = TempSprite.SortingOrder - 5;
		}
	}
	
	void HiddenTarget (TweenEvent e)
	{
		//設定吸收完畢隱藏效果
		GameObject obj=(e.parms as object[])[0] as GameObject;
		// The spawned effect is placed at the item and is not kept or destroyed here.
		GameObject effect = Instantiate(this.StartEffect, obj.transform.position, obj.transform.rotation) as GameObject;
		// Needs a FadeChangeControl on the item and a CheckerObject assigned in Generate, or the
		// next lines throw.
		obj.GetComponent<FadeChangeControl>().FadeOut();
		
		// 設定註記
		obj.GetComponent<TPSceneD6_ClickItem>().CheckerObject.SetActive(true);
		
		if (SoundChooseBingo != null) {
			SoundManager.PlaySFX(SoundChooseBingo, false, 0);
		}

		// Only the last of the three ticks to show raises OnEnd, however fast they were picked.
		if(this.checker01.activeSelf && this.checker02.activeSelf && this.checker03.activeSelf && OnEnd != null)
			OnEnd(gameObject);
	}
}
